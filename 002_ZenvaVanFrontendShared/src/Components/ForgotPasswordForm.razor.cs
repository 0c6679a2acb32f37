/*
 * Sends a password-reset request for the string in _model, then shows a toast and returns to the
 * root page on success, or stays on the form with a warning toast and an error message on failure.
 * _isBusy brackets the request so the markup can reflect it, and RedirectToLogin goes to the login
 * route.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class ForgotPasswordForm
    {
        private bool _isBusy;
        private string _model = string.Empty;
        private string _errorMessage = string.Empty;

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
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        private async Task ForgotPasswordAsync()
        {
            _isBusy = true;

            // Cleared before each attempt so text from an earlier failure is not shown with a new
            // result.
            _errorMessage = string.Empty;

            try
            {
                await authService.ForgotPasswordAsync(_model);

                // The same message appears for every address, since the call returning without an
                // exception is the only success signal.
                toastService.Add("Als je e-mailadres bij ons bekend is, krijg je een e-mail om je wachtwoord te resetten.", Severity.Normal);

                Navigation.NavigateTo("/", forceLoad: false);
            }
            catch (ApiException e)
            {
                var apiResponse = e.Response;

                _errorMessage = apiResponse.Message;

                toastService.Add(_errorMessage, Severity.Warning);

            }
            catch (Exception)
            {
                toastService.Add("Een onbekende fout is opgetreden; probeer het opnieuw", Severity.Warning);
                _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
            }

            // Both catch blocks swallow their exceptions, so this reset runs after success or
            // failure.
            _isBusy = false;
        }

        public void RedirectToLogin()
        {
            Navigation.NavigateTo("/authentication/login", forceLoad: false);
        }
    }
}
