/*
 * Carries a requested new lot with its name, marker position, outline vertices (which may be
 * null), requesting user and creation time.
 */
using System;
using System.Collections.Generic;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainNewLot
    {
        public int NewLotID { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public string Name { get; set; }
        public PlainDbCoords MarkerLocation { get; set; }
        public IEnumerable<PlainDbCoords>? Vertices { get; set; }
        public string UserID { get; set; }

        public PlainNewLot()
        {
        }
    }
}
