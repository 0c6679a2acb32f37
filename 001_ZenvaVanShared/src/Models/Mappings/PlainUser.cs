/*
 * Plain user shape mapped from ApplicationUser by matching member names. It holds the user's id,
 * email, admin flag, culture and UTC times.
 */
namespace ZenvaVan.Shared.Models.Mappings
{
    public class PlainUser
    {
        public string Id { get; set; }
        public string Email { get; set; }
        public bool IsAdmin { get; set; }
        public string CultureString { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime LastLoginUtc { get; set; }
        public PlainUser() { }
    }
}
