/*
 * Edits an existing activity inside a Blazor dialog. The Event parameter is copied into an
 * UpdateEventRequest that the form binds to, and saving sends that request through the event
 * service, then uploads a photo if one was chosen. A marker-picker dialog writes the chosen icon
 * name into both the request and the displayed MarkerIcon. Outcomes appear as snackbar toasts or
 * as the text held in _errorMessage, while Close leaves closing the dialog to the host.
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
    public partial class EditEventForm : ComponentBase
    {
        [Inject] public IEventService eventService { get; set; } = default!;
        [Inject] public IDialogService DialogService { get; set; } = default!;
        [Inject] public NavigationManager Navigation { get; set; } = default!;
        [Inject] public IUserSessionService sessionService { get; set; } = default!;
        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;
        [Inject] public ISnackbar toastService { get; set; } = default!;

        /// <summary>
        /// Starts as an empty instance so the Event getter returns an object before the parameter
        /// arrives, and so the setter's reference check has something to compare against.
        /// </summary>
        private PlainEventExpanded _event { get; set; } = new PlainEventExpanded();
        private UpdateEventRequest _model = new UpdateEventRequest();
        private string _errorMessage = string.Empty;

        public string MarkerIcon { get; set; } = string.Empty;
        private bool _isBusy = false;

        // The activity data passed into the component when the dialog is opened, which is used to populate the edit form.
        [Parameter]
        public PlainEventExpanded Event
        {
            get => _event;
            set
            {
                // Assigning a different Event rebuilds _model from the incoming activity and
                // discards unsaved edits; the same Event passed again keeps them.
                if (ReferenceEquals(_event, value))
                {
                    return;
                }
                _event = value;
                // The arguments are positional, so their order must match the UpdateEventRequest
                // constructor exactly. Each translated group passes Dutch, English, German,
                // French, then Spanish, and swapping two lines would silently move text between
                // languages or fields.
                _model = new UpdateEventRequest
                (
                    Event.EventID,
                    Event.Latitude,
                    Event.Longitude,
                    Event.NameTranslation.DutchText,
                    Event.NameTranslation.EnglishText,
                    Event.NameTranslation.GermanText,
                    Event.NameTranslation.FrenchText,
                    Event.NameTranslation.SpanishText,
                    Event.DescriptionTranslation.DutchText,
                    Event.DescriptionTranslation.EnglishText,
                    Event.DescriptionTranslation.GermanText,
                    Event.DescriptionTranslation.FrenchText,
                    Event.DescriptionTranslation.SpanishText,
                    Event.StartTimeUtc,
                    Event.Date,
                    Event.EndTimeUtc,
                    Event.IsVisible,
                    Event.RepeatsDaily,
                    Event.RepeatsWeekly,
                    Event.AllowOnlineEnroll,
                    Event.MaxParticipants,
                    Event.CurrentParticipants,
                    Event.MarkerIconName,
                    Event.HasButtonToExternalSite,
                    Event.ExternalSiteButtonText.DutchText,
                    Event.ExternalSiteButtonText.EnglishText,
                    Event.ExternalSiteButtonText.GermanText,
                    Event.ExternalSiteButtonText.FrenchText,
                    Event.ExternalSiteButtonText.SpanishText,
                    Event.ExternalSiteButtonLink.DutchText,
                    Event.ExternalSiteButtonLink.EnglishText,
                    Event.ExternalSiteButtonLink.GermanText,
                    Event.ExternalSiteButtonLink.FrenchText,
                    Event.ExternalSiteButtonLink.SpanishText
                );
            }
        }

        /// <summary>
        /// Holds only the photo picked in the form. It is sent after the event update succeeds, and
        /// nothing is sent if no file was picked.
        /// </summary>
        private IBrowserFile? _file { get; set; }

        public bool IsExpandedPhotoPanel { get; set; } = false;
        public bool IsExpandedExternalLinkPanel { get; set; } = false;

        /// <summary>
        /// Called without a null check after a successful save, so the host must supply it.
        /// </summary>
        [Parameter]
        public Action WhenDone { get; set; } = default!;
        [Parameter]
        public EventCallback Close { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            // Blazor sets parameters before initialization, so _model already reflects the
            // incoming Event here. This seeds the displayed marker icon from it.
            MarkerIcon = _model.MarkerIconName;
            StateHasChanged();
            await base.OnInitializedAsync();
        }

        public void ExpandAllPanels()
        {
            IsExpandedPhotoPanel = true;
            IsExpandedExternalLinkPanel = true;
        }

        private async Task UpdateEventAsync()
        {
            // Stays true across both the update and the photo upload. Every catch below handles
            // its exception without rethrowing, so the reset after them is reached.
            _isBusy = true;
            _errorMessage = string.Empty;

            try
            {
                await eventService.UpdateEventAsync(_model);
                // The localized text contains the placeholder %activityname%, which is swapped for
                // the Dutch name. For example, with NameNL "Boottocht", "%activityname% saved"
                // becomes "Boottocht saved".
                toastService.Add(_localizer["UpdateActivitySuccess"].Value.Replace("%activityname%", _model.NameNL), Severity.Normal);
                if (_file != null)
                {
                    // This inner try stops a failed upload from being reported as a failed update.
                    // The event is already saved at this point, so the user gets a warning and
                    // WhenDone still runs.
                    try
                    {
                        await eventService.UploadEventPhotoAsync(_event.EventID, _file);
                        toastService.Add(_localizer["UploadPhotoSuccess"], Severity.Success);
                    }
                    catch
                    {
                        toastService.Add(_localizer["UnknownError"], Severity.Warning);
                    }
                }
                WhenDone();
            }
            catch (UnauthorizedRequestException)
            {
                // An unauthorized response goes to the session service. _errorMessage is left
                // empty, and WhenDone is not called.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException ex)
            {
                var response = ex.Response;
                // For API failures the message from the response is shown instead of the generic
                // text.
                _errorMessage = response.Message;
            }
            catch (Exception)
            {
                _errorMessage = _localizer["UnknownError"];
            }
            _isBusy = false;
        }

        private void FilesChanged(IBrowserFile file)
        {
            // A later selection replaces the earlier one, so only one photo is ever uploaded.
            _file = file;
        }

        private async Task OpenMarkerPickerDialogAsync()
        {
            var parameters = new DialogParameters();

            var options = new DialogOptions
            {
                CloseOnEscapeKey = true,
                FullWidth = true
            };

            var result = await DialogService.Show<EventMarkerPickerDialog>(_localizer["ChooseMarkerSymbol"], parameters, options).Result ?? default!;

            if (!result.Canceled)
            {
                // Data that is not a string falls back to an empty string, which clears the marker
                // name in both places. A cancelled dialog leaves the current icon unchanged.
                var iconName = result.Data as string ?? string.Empty;
                _model.MarkerIconName = iconName;
                MarkerIcon = iconName;
            }
        }

        public async Task CloseDialog()
        {
            // Only asks the host to close the dialog; unsaved edits in _model are not sent.
            await Close.InvokeAsync();
        }
    }
}
