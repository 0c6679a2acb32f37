/*
 * Carries a push token, a platform string and the ID of the organisation the token is registered
 * for.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class RegisterNotificationTokenRequest
{
	public string FcmToken { get; set; }
	public string Platform { get; set; }
	public int OrganisationID { get; set; }

	public RegisterNotificationTokenRequest()
	{
		FcmToken = string.Empty;
		Platform = string.Empty;
	}
	/// <summary>
	/// Maps isApple to the platform string, giving "iOS" when true and "android" otherwise; note
	/// the two strings use different casing.
	/// </summary>
	public RegisterNotificationTokenRequest(string fcmToken, bool isApple, int orgId)
	{
		FcmToken = fcmToken;
		if (isApple)
		{
			Platform = "iOS";
		}
		else
		{
			Platform = "android";
		}
		OrganisationID = orgId;
	}
}
