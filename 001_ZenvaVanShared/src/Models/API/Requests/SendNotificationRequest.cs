/*
 * Carries a notification's title, text and UTC send time; the empty constructor leaves the strings
 * null.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class SendNotificationRequest
{
    public string Title {get;set;}
    public string Text {get;set;}
    public DateTime WhenUtc {get;set;}

    public SendNotificationRequest()
    {
        
    }
}
