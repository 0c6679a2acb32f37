/*
 * Attaches stored credentials and the session language to outgoing HTTP requests before passing
 * them down the handler pipeline. The access_token and OrgIdentifier values come from browser
 * local storage, and each header is added only when its key exists, so anonymous requests go out
 * without them.
 */
using Blazored.LocalStorage;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using System.Net.Http.Headers;

namespace ZenvaVan.Frontend.Shared;

public class AuthorizationMessageHandler : DelegatingHandler
{
    readonly private ILocalStorageService _storage;
    private readonly IUserSessionService sessionService;

    public AuthorizationMessageHandler(ILocalStorageService storage, IUserSessionService sessionService)
    {
        _storage = storage;
        this.sessionService = sessionService;
    }

    protected override async Task<HttpResponseMessage> SendAsync(

        HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // If user is logged in it will contain an access token
        if (await _storage.ContainKeyAsync("access_token"))
        {
            var token = await _storage.GetItemAsStringAsync("access_token");
            request.Headers.Authorization =
                new AuthenticationHeaderValue("Bearer", token);
        }

        // If user is logged in it will contain an organisation identifired, used for data records
        if (await _storage.ContainKeyAsync("OrgIdentifier"))
        {
            var OrgIdentifier = await _storage.GetItemAsStringAsync("OrgIdentifier");
            request.Headers.Add("orgidentifier", OrgIdentifier);
        }

        // The language header is added on every request, logged in or not; a current culture of
        // en-GB sends "en".
        request.Headers.Add("language", (await sessionService.GetCurrentLanguageAsync()).TwoLetterISOLanguageName);

        // All headers must be set before this call, because the inner handler sends the request as
        // it stands.
        return await base.SendAsync(request, cancellationToken);
    }

}
