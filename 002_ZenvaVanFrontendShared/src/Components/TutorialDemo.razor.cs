/*
 * Shows tutorial or demo content for the user's organisation. On init it reads the organisation
 * identifier from the session token and builds a map link from it. Two methods open MudBlazor
 * dialogs: an upgrade request, followed by a confirmation, and a QR code. Each re-renders the
 * component once its dialog closes.
 */
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using MudBlazor;
using ZalneVio.Shared.Exceptions;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using ZenvaVan.Shared;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class TutorialDemo
    {
        [Inject] public required IUserSessionService sessionService { get; set; }

        public bool isDemo { get; set; }
        [Inject] public required IClipboardService ClipboardService { get; set; }
        [Inject] public required IDialogService DialogService { get; set; }
        private string LinkToMaps { get; set; } = string.Empty;
        public string orgIdentifier { get; set; } = string.Empty;
        protected override async Task OnInitializedAsync()
        {
            try
            {
                orgIdentifier = await sessionService.GetOrganisationIdentifierFromJWTOrThrowExceptionAsync();

            }
            catch (Exception) //Un happy flow check if request is unauthenticated but not needed to show error to user will be prompted to relogin anyway
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            // Built once, on initialisation. If the organisation changes, the link only changes
            // after the component is created again.
            LinkToMaps = ApiSharedConstants.GetHardcodedMapUrl(orgIdentifier);
        }
        /// <summary>
        /// Waits for the upgrade dialog to close. Only a result that was not cancelled opens the
        /// confirmation dialog, which uses the same options and is not awaited.
        /// </summary>
        private async Task openUpgradeDialogAsync()
        {

            DialogOptions options = new() { FullWidth = true, MaxWidth = MaxWidth.Medium, CloseOnEscapeKey = true };
            IDialogReference result = DialogService.Show<UpgradeDialog>("Upgrade naar de volledige versie", options);

            DialogResult dialogResult = await result.Result;
            if (!dialogResult.Canceled)
            {
                DialogService.Show<UpgradeConfirmationDialog>("Upgrade verzoek verstuurd!", options);
            }
            StateHasChanged();
        }
        /// <summary>
        /// The dialog result is awaited only so that StateHasChanged runs after the QR dialog
        /// closes. Its value is not used.
        /// </summary>
        private async Task OpenQRDialogAsync()
        {
            DialogOptions options = new() { FullWidth = true, MaxWidth = MaxWidth.Medium, CloseOnEscapeKey = true };
            IDialogReference result = DialogService.Show<QRDialog>("QR code van de gebruikersomgeving", options);
            DialogResult dialogResult = await result.Result;

            StateHasChanged();
        }
    }
}
