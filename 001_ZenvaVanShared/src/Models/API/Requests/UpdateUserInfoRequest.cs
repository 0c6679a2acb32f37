/*
 * Carries a user's given name, surname and email, copied as given; the empty constructor leaves
 * all three null.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class UpdateUserInfoRequest
{
    public string GivenName { get; set; }
    public string SurName { get; set; }
    public string Email { get; set; }

    public UpdateUserInfoRequest() { }
    public UpdateUserInfoRequest(string givenName, string surName, string email)
    {
        GivenName = givenName;
        SurName = surName;
        Email = email;
    }
}
