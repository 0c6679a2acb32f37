/*
 * Carries a lot rename with its creation time and the map location it targets.
 */
using System;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainChangeLot
    {
        public int ChangeLotID { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public string NewName { get; set; }

        public PlainMapLocation MapLocation { get; set; }

        public PlainChangeLot()
        {

        }
    }
}
