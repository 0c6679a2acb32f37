/*
 * Lets a signed-in user change their password and reports the outcome in the component.
 * ChangePasswordAsync sends the bound request through the user service and branches on how that
 * call ends. On success it shows a toast and replaces the request with an empty one. On an
 * unauthorized response it hands control to the session service. On any other failure it sets an
 * error text for display. The busy flag is raised for the whole call so the view can reflect the
 * pending request.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Blazor.Shared.Services.Interfaces;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class ChangePasswordSettings
    {
        /// <summary>
        /// Cleared at the start of every attempt, then filled from the API response message or a
        /// fixed fallback text.
        /// </summary>
        private string _errorMessage = string.Empty;

        [Inject] public IUserSessionService UserSessionService { get; set; } = null!;
        [Inject] public IUserService UserService { get; set; } = null!;
        [Inject] private IAdministrationService administrationService { get; set; } = null!;
        [Inject] public IDialogService DialogService { get; set; }
        [Inject] public IBrowserService BrowserService { get; set; }

        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
        [Inject] public IUserSessionService sessionService { get; set; } = null!;
        [Inject] public ISnackbar toastService { get; set; } = null!;
        private bool _isBusy { get; set; }
        private ChangePasswordRequest _changePasswordRequest { get; set; } = new ChangePasswordRequest();

        public async Task ChangePasswordAsync()
        {
            // Both fields are set before the await, so the view shows a busy state and no stale
            // error while the request runs.
            this._isBusy = true;
            this._errorMessage = String.Empty;
            try
            {
                await this.UserService.ChangePasswordAsync(_changePasswordRequest);
                toastService.Add("Het is gelukt om het wachtwoord te wijzigen", Severity.Normal);
                // A fresh request is made only on success, so the form fields are emptied; after a
                // failure the user's input stays in place for a retry.
                _changePasswordRequest = new ChangePasswordRequest();
            }
            catch (UnauthorizedRequestException)
            {
                // Unauthorized responses set no error text and are handed to the session service
                // instead.
                await this.sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException ex)
            {
                var response = ex.Response;
                _errorMessage = response.Message;
            }
            catch (Exception)
            {
                _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
            }

            // Runs after success and after each handled exception.
            this._isBusy = false;
        }
    }
}
