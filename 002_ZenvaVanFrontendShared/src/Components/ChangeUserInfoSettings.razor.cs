/*
 * Lets a signed-in user edit their given name, surname and email. On initialization it copies
 * those values from the current authentication state's claims into a request object that serves as
 * the editable model. Submitting sends that request, gets back a new token and reloads the session
 * with it and the user's culture, then does a full navigation to the admin page. A busy flag
 * brackets both steps, and failures either set an error message or go to the session service's
 * unauthenticated handler.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Responses.Authentication;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using System.Security.Claims;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class ChangeUserInfoSettings : ComponentBase
{
    [Inject]
    public IUserSessionService UserSessionService { get; set; } = default!;

    [Inject] 
    public IUserService UserService { get; set; } = default!;

    [Inject]
    private IAdministrationService administrationService { get; set; } = default!;

    [Inject]
    public IDialogService DialogService { get; set; } = default!;

    [Inject]
    public IBrowserService BrowserService { get; set; } = default!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

    [Inject]
    public IUserSessionService sessionService { get; set; } = default!;

    [Inject]
    public NavigationManager Navigation { get; set; } = default!;

    [Inject]
    public AuthenticationStateProvider authenticationStateProvider { get; set; } = default!;
    private ClaimsPrincipal User;

    [Inject]
    public ISnackbar toastService { get; set; } = default!;
    private bool _isBusy { get; set; }
    /// <summary>
    /// Serves as both the edit model and the payload. It is replaced with a fresh instance after a
    /// successful update.
    /// </summary>
    private UpdateUserInfoRequest _updateUserInfoRequest { get; set; } = new UpdateUserInfoRequest();
    private string twoLetterCultureString = string.Empty;
    private string _errorMessage = string.Empty;

    public async Task ChangeUserInfoAsync()
    {
        _isBusy = true;
        _errorMessage = string.Empty;
        try
        {
            // The update returns a new login token, because the stored name and email claims have
            // changed.
            LoginResponse token = await UserService.ChangeUserInfoAsync(_updateUserInfoRequest);

            string cultureString = await UserService.GetUserCultureAsync();

            await UserSessionService.ProcessJWTAsync(token.Token, cultureString);

            // forceLoad: true bypasses client-side routing and reloads the page, so the app starts
            // again from the refreshed session.
            Navigation.NavigateTo("/admin", true);
            toastService.Add(_localizer["UpdateUserInformationSuccess"], Severity.Normal);
            _updateUserInfoRequest = new();
        }
        catch (UnauthorizedRequestException)
        {
            // The session service handles a rejected session, and _errorMessage stays empty.
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException e)
        {
            var apiResponse = e.Response;
            // Shows the server's own message from the error response.
            _errorMessage = apiResponse.Message;
        }
        catch (Exception)
        {
            _errorMessage = _localizer["UnknownError"];
        }
        // This line runs after success and after every caught exception, because the last catch
        // takes any Exception.
        _isBusy = false;
    }

    protected override async Task OnInitializedAsync()
    {
        _isBusy = true;
        User = (await authenticationStateProvider.GetAuthenticationStateAsync()).User;

        // Get User Infromation from Claims
        _updateUserInfoRequest.GivenName = User.FindFirst("GivenName")?.Value ?? string.Empty; ;
        _updateUserInfoRequest.SurName = User.FindFirst("Surname")?.Value ?? string.Empty; ;
        _updateUserInfoRequest.Email = User.FindFirst("Email")?.Value ?? string.Empty; ;
        
        _isBusy = false;
    }
}
