/*
 * Carries the email, token and new password, entered twice, for a password reset. Every string
 * starts empty, so none is null.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class ResetPasswordRequest
{
	public string Email { get; set; }
	public string Token { get; set; }
	public string NewPassword { get; set; }
	public string NewConfirmPassword { get; set; }

	public ResetPasswordRequest()
	{
		Email = string.Empty;
		Token = string.Empty;
		NewPassword = string.Empty;
		NewConfirmPassword = string.Empty;
	}
}
