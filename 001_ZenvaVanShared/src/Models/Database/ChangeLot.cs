/*
 * Records a requested rename of the map location given by MapLocationID, with the requesting
 * user's ID and the UTC creation time. Both constructors leave ChangeAppliedUtc null.
 */
using System;

namespace ZenvaVan.Shared.Models.Database
{
    public class ChangeLot
    {
        public int ChangeLotID { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedUtc { get; set; }
        public string NewName { get; set; }
        public int MapLocationID { get; set; }
        public virtual MapLocation MapLocation { get; set; }
        public string UserID { get; set; }

        /// <summary>
        /// Leaves CreationDateUtc at DateTime.MinValue and every reference null.
        /// </summary>
        public ChangeLot()
        {
        }

        public ChangeLot(string newName, int mapLocationID, string userID)
        {
            NewName = newName;
            MapLocationID = mapLocationID;
            CreationDateUtc = DateTime.UtcNow;
            UserID = userID;
        }
    }
}
