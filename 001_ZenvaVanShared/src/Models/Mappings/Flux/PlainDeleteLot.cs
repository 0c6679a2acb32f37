/*
 * Carries a lot delete request with its creation time and the map location it targets.
 */
using System;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainDeleteLot
    {
        public int DeleteLotID { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public PlainMapLocation MapLocation { get; set; }

        public PlainDeleteLot()
        {
        }
    }
}
