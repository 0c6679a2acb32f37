/*
 * Carries a requested new country road: its name, optional speed limit, one-way flag, surface, car
 * access and vertices, which may be null. It also holds the requesting user and the creation and
 * applied times.
 */
using System;
using System.Collections.Generic;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainNewCountryRoad
    {
        public int NewCountryRoadID { get; set; }
        public string Name { get; set; }
        public int? MaxSpeed { get; set; }
        public bool IsOneWay { get; set; }
        public IEnumerable<PlainDbCoords>? Vertices { get; set; }
        public string Surface { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedDateUtc { get; set; }
        public string UserID { get; set; }
        public bool CarsAllowed { get; set; }

        public PlainNewCountryRoad()
        {
        }
    }
}
