/*
 * Carries the email and password for a login; the parameterless constructor starts both as empty
 * strings.
 */
namespace ZenvaVan.Shared.Models.Authentication.Requests;

public class LoginRequest
{
    public string Email { get; set; }
    public string Password { get; set; }

    public LoginRequest()
    {
        Email = String.Empty;
        Password = String.Empty;
    }
    
    public LoginRequest(string email, string password)
    {
        Email = email;
        Password = password;
    }
}
