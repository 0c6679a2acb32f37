/*
 * Lets a user edit their organisation's settings and optionally upload a logo. When the parent
 * passes an organisation, its fields are copied into an update request that the form edits. Saving
 * sends that request, then uploads any chosen logo file, then calls the parent's completion
 * callback. Failures are shown through an error message or toasts, and unauthorised requests are
 * handed to the session service. A separate upgrade dialog flow can flip the model's demo flag.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class OrganisationSettings : ComponentBase
    {
        /// <summary>
        /// Each assignment rebuilds the edit model, so unsaved edits are replaced. A null
        /// organisation is stored but leaves the previous model unchanged.
        /// </summary>
        [Parameter]
        public PlainOrganisation Organisation {
            get {
                return _org;
            }
            set {
                _org = value;
                if (_org is null)
                {
                    return;
                }
                _model = new UpdateOrganisationRequest(
                    _org.OrganisationID,
                    _org.Name,
                    _org.IsDemo,
                    _org.SentUpgradeRequest,
                    _org.CultureString,
                    _org.CampingStreet,
                    _org.CampingPostalCode,
                    _org.CampingCity,
                    _org.EmailInvoice,
                    _org.EmailContact,
                    _org.PhoneNumber,
                    _org.NumberOfLots,
                    _org.CentreCoords?.Latitude ?? 0,
                    _org.CentreCoords?.Longitude ?? 0,
                    _org.MinimumZoom,
                    _org.MaximumZoom,
                    _org.DefaultZoom,
                    _org.EvtaraEnabled,
                    _org.MapRotationEnabled
                );
            }
        }


        [Inject]
        public IAdministrationService administrationService { get; set; } = null!;
        [Inject]
        public NavigationManager Navigation { get; set; } = null!;

        [Inject]
        public IDialogService DialogService { get; set; } = null!;
        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

        [Inject]
        public IUserSessionService sessionService { get; set; } = null!;

        [Inject]
        public ISnackbar toastService { get; set; } = null!;

        /// <summary>
        /// Invoked only after the organisation update succeeds, even when the logo upload then
        /// fails.
        /// </summary>
        [Parameter]
        public Action WhenDone { get; set; } = null!;
        private PlainOrganisation _org { get; set; } = new();

        private bool isBusy { get; set; } = true;

        private UpdateOrganisationRequest _model = new();
        private string _errorMessage = string.Empty;
        bool _isBusy;
        /// <summary>
        /// Holds the last file picked; when it is null, saving skips the logo upload.
        /// </summary>
        private IBrowserFile _file { get; set; }

        private async Task UpdateOrganisationAsync()
        {
            _isBusy = true;
            _errorMessage = string.Empty;
            try
            {
                await administrationService.UpdateOrganisationByUserAsync(_model);

                // Any %organisationname% placeholder in the localised text is replaced with the
                // model's Name, so a Name of Dunes appears in its place.
                toastService.Add(_localizer["UpdateOrganisationSuccess"].Value.Replace("%organisationname%", _model.Name), Severity.Normal);
                if (_file is not null)
                {
                    // Logo failures are caught here and only produce a warning toast, because the
                    // organisation itself has already been saved and WhenDone still runs.
                    try {
                        bool succes = await administrationService.UploadOrganisationLogoAsync(Organisation.OrganisationID, _file);
                        if (!succes)
                        {
                            // This is caught by the catch just below, so a false upload result
                            // gives the same warning toast as an exception.
                            throw new Exception("Deze error zou afgevangen moeten worden met een toast");
                        }
                        toastService.Add(_localizer["UploadLogoSuccess"], Severity.Success);
                    }
                    catch
                    {
                        toastService.Add(_localizer["UnknownError"],Severity.Warning);
                    }
                }
                WhenDone();
            }
            catch (UnauthorizedRequestException)
            {
                // The session service deals with the expired session, and no error message is set.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException apiEx)
            {
                var apiResponse = apiEx.Response;
                // Shows the server's own message from the API response instead of the generic
                // text.
                _errorMessage = apiResponse.Message;
            }
            catch (Exception)
            {
                _errorMessage = _localizer["UnknownError"];
            }
            // Always reached, because every exception is caught above.
            _isBusy = false;
        }

        private void FilesChanged(IBrowserFile file)
        {
            // A new pick replaces the earlier file, so only one logo is uploaded.
            _file = file;
        }

        private async Task openUpgradeDialogAsync() {
            var op = new DialogOptions() { FullWidth = true, MaxWidth = MaxWidth.Medium, CloseOnEscapeKey = true};
            // Waits for the upgrade dialog to close. The confirmation dialog opens only when the
            // user did not cancel, and it is not awaited.
            var result = await DialogService.Show<UpgradeDialog>(_localizer["Upgrade"], op).Result;
            if (!result.Canceled) {
                DialogService.Show<UpgradeConfirmationDialog>(_localizer["SendUpgradeRequest"], op);
            }
            // Flips the demo flag on the edit model whether or not the dialog was cancelled, and
            // StateHasChanged re-renders the form to show it.
            _model.IsDemo = !_model.IsDemo;
           StateHasChanged();

        }
    }
}
