/*
 * Lets a visitor submit a contact form through the hotspot service and hands control back to the
 * host through two parameters. SubmitContactFormAsync posts the bound model, shows a localized
 * success toast and then calls WhenDone. On failure it shows either the API's own message or a
 * localized generic error. CloseDialog lets the view ask the host to close through the Close
 * callback.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class RMContactForm
    {
        private bool _isBusy;
        [Inject] public IUserSessionService sessionService { get; set; }
        [Inject] public IHotspotService hotspotService { get; set; }
        [Inject] public IDialogService DialogService { get; set; }
        [Inject] public NavigationManager Navigation { get; set; }
        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }
        [Inject] public ISnackbar toastService { get; set; }

        [Parameter] public Action WhenDone { get; set; }
        [Parameter] public EventCallback Close { get; set; }
        /// <summary>
        /// The same instance is bound to the form and sent as is; it is not replaced after a
        /// submit.
        /// </summary>
        private ContactFormRequest _model = new ContactFormRequest();
        private string _errorMessage = string.Empty;

        protected override async Task OnInitializedAsync()
        {
            _isBusy = true;

            _isBusy = false;

            StateHasChanged();

            await base.OnInitializedAsync();
        }
        private async Task SubmitContactFormAsync()
        {
            _isBusy = true;
            _errorMessage = string.Empty;

            try
            {
                await hotspotService.SubmitContactFormAsync(_model);
                toastService.Add(_localizer["SubmitFormSuccess"], Severity.Success);
                // Called only after a successful submit and the toast, so the host learns the form
                // is done.
                WhenDone();
            }
            catch (ApiException ex)
            {
                var response = ex.Response;
                // Shows the server-supplied message from the API exception as it is, without
                // localization.
                _errorMessage = response.Message;
            }
            catch (Exception)
            {
                // Any other exception falls back to the localized "UnknownError" text.
                _errorMessage = _localizer["UnknownError"];
            }

            _isBusy = false;
        }
        /// <summary>
        /// Forwards to the host's Close callback.
        /// </summary>
        public async Task CloseDialog()
        {
            await Close.InvokeAsync();
        }
    }
}
