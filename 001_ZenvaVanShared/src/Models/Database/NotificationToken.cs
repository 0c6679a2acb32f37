/*
 * Database entity that stores one notification token with its platform string and registration
 * time, linked to an organisation by ID and navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ZenvaVan.Shared.Models.Database
{
    public class NotificationToken
    {
        public int NotificationTokenID { get; set; }
        public DateTime RegisterDateUtc { get; set; }
        public string Token { get; set; }
        public string Platform { get; set; }

        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }
    }
}
