/*
 * Identity user extended with UTC creation and last-login times, an admin flag, a culture string,
 * the currently selected organisation and a collection of organisations. The constructor sets
 * everything except LastLoginUtc, which stays at DateTime.MinValue until it is assigned.
 */
using Microsoft.AspNetCore.Identity;
using System;
using System.Collections.Generic;

namespace ZenvaVan.Shared.Models.Database
{
    public class ApplicationUser : IdentityUser
    {
        public DateTime LastLoginUtc { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public bool IsAdmin { get; set; }
        public int CurrentOrganisationID { get; set; }
        public virtual Organisation CurrentOrganisation { get; set; }
        public string CultureString { get; set; }

        public ApplicationUser(string email, bool isAdmin, int currentOrganisationID, string cultureString) : base()
        {
            Email = email;
            // Copies Email only after the line above has set it. Swapping the two lines would
            // leave UserName null.
            UserName = Email;
            CreationDateUtc = DateTime.UtcNow;
            IsAdmin = isAdmin;
            CurrentOrganisationID = currentOrganisationID;
            CultureString = cultureString;
        }

        public virtual ICollection<Organisation> Organisations { get; set; }
    }
}
