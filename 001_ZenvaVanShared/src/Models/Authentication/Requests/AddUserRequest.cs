/*
 * Carries the data for creating a user: name, email, a password entered twice, whether the
 * password is sent by mail, and the organisations attached to the user.
 */
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Shared.Models.Authentication.Requests;

public class AddUserRequest
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string ConfirmPassword { get; set; }
    public bool PasswordByMail { get; set; }

    public IEnumerable<PlainOrganisation> Organisations { get; set; }

    /// <summary>
    /// Every string starts empty and Organisations starts as an empty list, so no property is null
    /// after this constructor.
    /// </summary>
    public AddUserRequest()
    {
        FirstName = String.Empty;
        LastName = String.Empty;
        Email = String.Empty;
        Password = String.Empty;
        ConfirmPassword = String.Empty;
        PasswordByMail = false;
        Organisations = new List<PlainOrganisation>();
    }

    /// <summary>
    /// When no passwords are passed, both default to a single space, so Password and
    /// ConfirmPassword still match.
    /// </summary>
    public AddUserRequest(string firstName, string lastName, string email, bool passwordByMail, IEnumerable<PlainOrganisation> organisations, string password = " ", string confirmPassword = " ")
    {
        FirstName = firstName;
        LastName = lastName;
        Email = email;
        Password = password;
        ConfirmPassword = confirmPassword;
        PasswordByMail = passwordByMail;
        Organisations = organisations;
    }
}
