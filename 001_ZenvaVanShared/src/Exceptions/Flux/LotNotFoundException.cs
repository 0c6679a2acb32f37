/*
 * Marker exception: no fields or message, just a parameterless base constructor.
 */
#nullable disable
namespace ZenvaVan.Shared.Exceptions.Flux;

public class LotNotFoundException : Exception
{
    public LotNotFoundException() : base() { }
}
