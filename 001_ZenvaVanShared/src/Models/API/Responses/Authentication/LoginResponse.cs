/*
 * Returns a token and a culture string after login; the parameterless constructor sets both to
 * empty strings rather than leaving them null.
 */
namespace ZenvaVan.Shared.Models.API.Responses.Authentication
{
    public class LoginResponse
    {
        public string Token { get; set; }
        public string CultureString { get; set; }

        public LoginResponse()
        {
            Token = string.Empty;
            CultureString = string.Empty;
        }

        public LoginResponse(string token, string cultureString)
        {
            Token = token;
            CultureString = cultureString;
        }
    }
}
