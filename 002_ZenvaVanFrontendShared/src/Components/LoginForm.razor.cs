/*
 * Signs a user in from the LoginRequest bound to the form. The user service checks the
 * credentials, the session service receives the returned token and culture, and the browser then
 * goes to the admin area. API errors show their own message, and any other exception shows a
 * generic warning. Browser information is fetched once at initialization.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class LoginForm
{
    /// <summary>
    /// Stays set while LoginUserAsync awaits the service and is cleared after either outcome.
    /// </summary>
    private bool _isBusy;
    private LoginRequest _model = new();
    private string _errorMessage = string.Empty;
    private BrowserInfo browserInfo { get; set; } = new BrowserInfo();

    [Inject]
    public IUserService authService { get; set; }
    
    [Inject]
    public NavigationManager Navigation { get; set; }

    [Inject]
    private ISnackbar toastService { get; set; }

    [Inject]
    public IUserSessionService UserSessionService { get; set; }
    
    [Inject]
    public AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    [Inject]
    public IBrowserService BrowserService { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

    private async Task LoginUserAsync()
    {
        _isBusy = true;

        try
        {
            var response = await authService.TryLoginAsync(_model);

            // This runs before navigating, so the token and culture are processed before the page
            // is left.
            await UserSessionService.ProcessJWTAsync(response.Token, response.CultureString);

            // Passing true forces a full page load instead of client-side routing.
            Navigation.NavigateTo("/admin", true);
        }
        catch (ApiException e)
        {
            var apiResponse = e.Response;

            _errorMessage = apiResponse.Message;

            toastService.Add(_errorMessage, Severity.Warning);
        }
        catch (Exception)
        {
            // Unlike the API case, _errorMessage is left unchanged here, so only the toast reports
            // the failure.
            toastService.Add("Een onbekende fout is opgetreden; probeer het opnieuw", Severity.Warning);
        }

        _isBusy = false;
    }

    public void RedirectToRegister()
    {
        Navigation.NavigateTo("/authentication/register", forceLoad: false);
    }

    protected override async Task OnInitializedAsync()
    {
        // The result replaces the empty BrowserInfo set at declaration.
        this.browserInfo = await this.BrowserService.GetBrowserInfoAsync();
    }
}
