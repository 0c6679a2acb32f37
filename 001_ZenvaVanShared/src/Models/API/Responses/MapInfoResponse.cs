/*
 * Bundles the map data sent to a client: plain map locations, exception zones and boundary
 * coordinates. The three-argument constructor stores the sequences as given, in a different
 * argument order than the properties; the parameterless one leaves all three null.
 */
using ZenvaVan.Shared.Models.Mappings;
using System.Collections.Generic;

namespace ZenvaVan.Shared.Models.API.Responses
{
    public class MapInfoResponse
    {
        public IEnumerable<PlainMapLocation> MapLocations { get; set; }
        public IEnumerable<PlainExceptionZone> ExceptionZones { get; set; }

        public IEnumerable<PlainDbCoords> LeafletBoundaryCoordinates { get; set; }

        public MapInfoResponse()
        {

        }

        public MapInfoResponse(IEnumerable<PlainDbCoords> boundaryCoords, IEnumerable<PlainMapLocation> mapLocations, IEnumerable<PlainExceptionZone> exceptionZones)
        {
            LeafletBoundaryCoordinates = boundaryCoords;
            MapLocations = mapLocations;
            ExceptionZones = exceptionZones;
        }
    }
}
