/*
 * Conversions for PlainDbCoords: mapping sequences to DbCoords, and expanding a single point into
 * a tiny square of four corner points.
 */
#nullable disable
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Shared.Extensions;

public static class PlainDbCoordsExtensions
{
    #region -- Public Methods --

    /// <summary>
    /// Deferred Select: each DbCoords is created only when the result is enumerated, and again on
    /// every re-enumeration.
    /// </summary>
    public static IEnumerable<DbCoords> ToDbCoords( this IEnumerable<PlainDbCoords> plainDbCoords )
        => plainDbCoords.Select( p => new DbCoords( p.Latitude, p.Longitude ) );

    /// <summary>
    /// Corners run lat+/lon-, lat+/lon+, lat-/lon+, lat-/lon-, side 0.0001, first corner not
    /// repeated; e.g. (10, 20) gives (10.00005, 19.99995), (10.00005, 20.00005), (9.99995,
    /// 20.00005), (9.99995, 19.99995).
    /// </summary>
    public static IEnumerable<PlainDbCoords> MakeSmallBoxAroundPoint( this PlainDbCoords point )
        => [
            new PlainDbCoords( point.Latitude + 0.00005m, point.Longitude - 0.00005m ),
            new PlainDbCoords( point.Latitude + 0.00005m, point.Longitude + 0.00005m ),
            new PlainDbCoords( point.Latitude - 0.00005m, point.Longitude + 0.00005m ),
            new PlainDbCoords( point.Latitude - 0.00005m, point.Longitude - 0.00005m ),
        ];

    #endregion
}
