using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Exceptions;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class ResetPasswordForm
{
    /// <summary>
    /// Service om gebruiker te valideren en authenticeren
    /// </summary>
    [Inject]
    public IUserService UserService { get; set; } = null!;
    
    /// <summary>
    /// Service om te toasten
    /// </summary>
    [Inject]
    private ISnackbar toastService { get; set; } = null!;
    
    /// <summary>
    /// Service om de huidige gebruiker op te halen
    /// </summary>
    [Inject]
    public IUserSessionService userSessionService { get; set; } = null!; 
    
    /// <summary>
    /// Service om toegang te krijgen tot de browser dat het adres bij houdt
    /// </summary>
    [Inject]
    public NavigationManager Navigation { get; set; } = null!;

    
    /// <summary>
    /// Token ter valideren van de etherneel token
    /// </summary>
    [Parameter]
    public string Token { get; set; } = null!;

    /// <summary>
    /// Vertalingsdienst
    /// </summary>
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private ResetPasswordRequest _model = new ResetPasswordRequest();
    private string _errorMessage = string.Empty;
    
    /// <summary>
    /// Houdt bij of er wordt geladen
    /// </summary>
    private bool _isBusy;

    protected override void OnInitialized()
    {
        // Set busy before the token check, so a missing token leaves only the skeleton showing
        // while navigation to login runs.
        _isBusy = true;
        if (String.IsNullOrEmpty(Token))
        {
            Navigation.NavigateTo("/authentication/login", false, false);
            return;
        }

        // The token from the reset link travels inside the request model, so it is sent with the
        // new password on submit.
        _model.Token = Token;
        _isBusy = false;
    }

    /// <summary>
    /// Valideert het wachtwoord en reset deze via de api
    /// </summary>
    private async Task ResetPasswordAsync()
    {

        // Disables the submit button and hides the fields until the request ends, so one click
        // sends one request.
        _isBusy = true;
        // Clears an earlier server message so only the result of this attempt is shown.
        _errorMessage = string.Empty;

        try
        {
            await UserService.ResetPasswordAsync(_model);
            toastService.Add(_localizer["PasswordResetSuccesvol"], Severity.Success);
            Navigation.NavigateTo("/authentication/login", false, false);
        }
        catch (ApiException e)
        {
            // The API's own message appears in the warning alert under the form, so the user can
            // correct input and retry.
            _errorMessage = e.Response.Message;
        }
        catch (Exception) // Er is iets anders mis gegaan
        {
            toastService.Add(_localizer["GenericError"], Severity.Error);
        }
        
        // Runs after success and after both failure paths; on success the navigation to login has
        // already been requested.
        _isBusy = false;
    }
}
