/*
 * Holds the four text fields of a contact form submission; the constructor sets nothing, so all
 * four start null.
 */
namespace ZenvaVan.Shared.Models.API.Requests
{
    public class ContactFormRequest
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string StoreName { get; set; }
        public string Message { get; set; }

        public ContactFormRequest()
        {
        }
    }
}
