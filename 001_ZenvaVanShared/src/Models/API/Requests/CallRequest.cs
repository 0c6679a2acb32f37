/*
 * Carries a phone number and a preference string as a request body; the parameterless constructor
 * leaves both null.
 */
namespace ZenvaVan.Shared.Models.API.Requests
{
    public class CallRequest
    {
        public string PhoneNumber { get; set; }
        public string Preference { get; set; }

        public CallRequest()
        {
        }

        public CallRequest(string phoneNumber, string preference)
        {
            PhoneNumber = phoneNumber;
            Preference = preference;
        }
    }
}
