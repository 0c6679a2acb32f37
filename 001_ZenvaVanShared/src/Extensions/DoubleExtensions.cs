/*
 * Tolerance comparisons: values count as equal when they differ by under 1e-8.
 */
#nullable disable
namespace ZenvaVan.Shared.Extensions;

public static class DoubleExtensions
{
    public static bool BasicallyEquals( this double one, double two ) => Math.Abs( one - two ) < 1e-08;
    /// <summary>
    /// The double-to-decimal cast throws OverflowException for NaN, infinities or out-of-range
    /// values.
    /// </summary>
    public static bool BasicallyEquals( this double one, decimal two ) => Math.Abs( ( decimal )one - two ) < 0.00000001m;
}
