/*
 * Holds the current password and the new one entered twice; nothing in this class compares
 * NewPassword with ConfirmNewPassword.
 */
namespace ZenvaVan.Shared.Models.Authentication.Requests;

public class ChangePasswordRequest
{
    public string OldPassword { get; set; }
    public string NewPassword { get; set; }
    public string ConfirmNewPassword { get; set; }
    
    public ChangePasswordRequest() {}
    public ChangePasswordRequest(string oldPassword, string newPassword, string confirmNewPassword)
    {
        OldPassword = oldPassword;
        NewPassword = newPassword;
        ConfirmNewPassword = confirmNewPassword;
    }
}
