/*
 * Carries a sign-up: first and last name, a culture string, an email, a password entered twice, a
 * list of camping names and two agreement flags. Nothing in this class checks that the passwords
 * match or that either flag is true.
 */
namespace ZenvaVan.Shared.Models.Authentication.Requests;

public class RegisterRequest
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string CultureString { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string ConfirmPassword { get; set; }
    public List<string> CampingNames { get; set; } 
    public bool AgreeWithTOS { get; set; }
    public bool AgreeWithAVG { get; set; }
    
    /// <summary>
    /// This constructor sets nothing, so both agreement flags start false.
    /// </summary>
    public RegisterRequest() { }
    public RegisterRequest(string firstName, string lastName, string cultureString, string email, string password, string confirmPassword, List<string> campingNames, bool agreeWithTOS, bool agreeWithAVG)
    {
        FirstName = firstName;
        LastName = lastName;
        CultureString = cultureString;
        Email = email;
        Password = password;
        CampingNames = campingNames;
        ConfirmPassword = confirmPassword;
        AgreeWithTOS = agreeWithTOS;
        AgreeWithAVG = agreeWithAVG;
    }
}
