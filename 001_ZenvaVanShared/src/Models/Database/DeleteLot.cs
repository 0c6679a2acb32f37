/*
 * Records a request to delete the map location given by MapLocationID, with the requesting user's
 * ID and the UTC creation time. ChangeAppliedUtc starts null.
 */
using System;

namespace ZenvaVan.Shared.Models.Database
{
    public class DeleteLot
    {
        public int DeleteLotID { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedUtc { get; set; }

        public int MapLocationID { get; set; }
        public virtual MapLocation MapLocation { get; set; }
        public string UserID { get; set; }

        public DeleteLot()
        {
        }

        public DeleteLot(int mapLocationID, string userID)
        {
            MapLocationID = mapLocationID;
            CreationDateUtc = DateTime.UtcNow;
            UserID = userID;
        }
    }
}
