/*
 * Code-behind for a Blazor form that builds a CreateEventRequest and submits it through
 * IEventService. OnInitializedAsync seeds default values into the shared _model, and the marker
 * dialog and file picker fill in more of it. CreateEventAsync then converts the date, copies the
 * coordinate parameters, and replaces null text with empty strings. After that it creates the
 * event, looks up the new id by NameNL, and uploads the optional photo to that id. Failures are
 * turned into _errorMessage or a session hand-off instead of navigation.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class CreateEventForm : ComponentBase
{
    private bool _isBusy;
    /// <summary>
    /// Single request object shared by the form bindings, the marker dialog and CreateEventAsync;
    /// it is never reset after a save.
    /// </summary>
    private CreateEventRequest _model = new();

    private string _errorMessage = string.Empty;
    /// <summary>
    /// Kept equal to _model.MarkerIconName: both start as "LocationOn" and both are set together
    /// when the dialog returns a choice.
    /// </summary>
    public string MarkerIcon { get; set; } = "LocationOn";

    [Inject] public IEventService eventService { get; set; } = null!;
    [Inject] public IUserSessionService sessionService { get; set; } = null!;
    [Inject] public IDialogService DialogService { get; set; } = null!;
    [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
    [Inject] public NavigationManager Navigation { get; set; } = null!;

    [Inject] public ISnackbar toastService { get; set; } = null!;

    /// <summary>
    /// Holds only the most recently selected file; it is uploaded after the event exists, because
    /// the upload needs the event id.
    /// </summary>
    private IBrowserFile? _file { get; set; }

    public bool IsExpandedPhotoPanel { get; set; } = false;
    public bool IsExpandedExternalLinkPanel { get; set; } = false;

    [Parameter] public Action WhenDone { get; set; } = null!;
    [Parameter] public EventCallback Close { get; set; }

    // Parameters for latitude and longitude.
    [Parameter] public decimal Latitude { get; set; }
    [Parameter] public decimal Longitude { get; set; }

    protected override async Task OnInitializedAsync()
    {
        _model.IsVisible = true;
        _model.Date = DateTime.Today;
        // Both times come from the local clock's time of day, so a start at 23:30 gives an end of
        // 00:30, which is earlier than the start.
        _model.StartTimeUtc = DateTime.Now.TimeOfDay;
        _model.EndTimeUtc = DateTime.Now.AddHours(1).TimeOfDay;
        _model.MarkerIconName = "LocationOn"; // Default value

        await base.OnInitializedAsync();
    }

    public void ExpandAllPanels()
    {
        IsExpandedPhotoPanel = true;
        IsExpandedExternalLinkPanel = true;
    }

    private async Task CreateEventAsync()
    {
        Console.WriteLine(_model.Date);
        // The date is converted into this zone's clock time and then passed through
        // ToUniversalTime before it is sent.
        var tzInfo = TimeZoneInfo.FindSystemTimeZoneById("Europe/Amsterdam");
        _model.Date = TimeZoneInfo.ConvertTime(_model.Date, tzInfo).ToUniversalTime();
        Console.WriteLine(_model.Date);

        // Directly use the latitude and longitude from parameters.
        _model.Latitude = Latitude;
        _model.Longitude = Longitude;
        
        
        _isBusy = true;
        _errorMessage = string.Empty;
        // Only the listed translation and link fields are filled; NameNL and DescriptionNL are
        // left as they are.
        SetNullTranslationsToEmptyString();

        try
        {
            await eventService.CreateEventAsync(_model);
            // The id is fetched by name after creation, so this relies on CreateEventAsync having
            // completed first.
            var id = await eventService.GetMostRecentEventIDAsync(_model.NameNL);
            // The localized text carries an %activityname% placeholder that is replaced with the
            // event's NameNL.
            toastService.Add(_localizer["CreateActivitySuccess"].Value.Replace("%activityname%", _model.NameNL),
                Severity.Normal);
            
            if (_file != null)
            {
                // A failed photo upload only shows a warning; the event already exists, so the
                // flow still continues to WhenDone and navigation.
                try
                {
                    await eventService.UploadEventPhotoAsync(id, _file);
                    toastService.Add(_localizer["UploadPhotoSuccess"], Severity.Success);
                }
                catch
                {
                    toastService.Add(_localizer["UnknownError"], Severity.Warning);
                }
            }
            
            // WhenDone is invoked synchronously before navigating, so the parent's handler runs
            // while this component is still on the page.
            WhenDone();
            // Navigate to the events page.
            Navigation.NavigateTo($"/events", false);
        }
        catch (UnauthorizedRequestException)
        {
            // No error message is set here; the session service decides how to handle the expired
            // or missing login.
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException apiEx)
        {
            var response = apiEx.Response;
            // The server's own message is shown on the form.
            _errorMessage = response.Message;
        }
        catch (Exception)
        {
            _errorMessage = _localizer["UnknownError"];
        }
        // Busy is cleared on every path; navigation happens only after a successful save, so
        // _errorMessage stays visible on the form after an error.
        _isBusy = false;
    }

    /// <summary>
    /// Opens the dialog that lets the admin select a marker icon.
    /// </summary>
    private async Task OpenMarkerPickerDialogAsync()
    {
        // Create the dialog parameters.
        var parameters = new DialogParameters();
        // Show the dialog and capture its result.
        var options = new DialogOptions
        {
            CloseOnEscapeKey = true,
            FullWidth = true
        };
        // Awaiting Result blocks this method until the dialog closes, either with a choice or by
        // Escape.
        var dialog = await DialogService.Show<EventMarkerPickerDialog>(_localizer["ChooseMarkerSymbol"], parameters, options).Result;

        if (!dialog.Canceled)
        {
            // Data that is not a string becomes an empty icon name instead of throwing.
            var chosenMarker = dialog.Data as string ?? string.Empty;
            _model.MarkerIconName = chosenMarker;
            MarkerIcon = chosenMarker; // Updates the event marker icon
        }
    }

    private void FilesChanged(IBrowserFile file)
    {
        _file = file;
    }

    /// <summary>
    /// Translations that are null are automatically replaced by an empty string
    /// Makes it possible to leave details like 'Beschrijving' empty
    /// </summary>
    private void SetNullTranslationsToEmptyString()
    {
        _model.NameGB = _model.NameGB ?? string.Empty;
        _model.NameDE = _model.NameDE ?? string.Empty;
        _model.NameFR = _model.NameFR ?? string.Empty;
        _model.NameES = _model.NameES ?? string.Empty;
        _model.DescriptionGB = _model.DescriptionGB ?? string.Empty;
        _model.DescriptionDE = _model.DescriptionDE ?? string.Empty;
        _model.DescriptionFR = _model.DescriptionFR ?? string.Empty;
        _model.DescriptionES = _model.DescriptionES ?? string.Empty;
        _model.ExternalSiteButtonTextNL = _model.ExternalSiteButtonTextNL ?? string.Empty;
        _model.ExternalSiteButtonTextGB = _model.ExternalSiteButtonTextGB ?? string.Empty;
        _model.ExternalSiteButtonTextDE = _model.ExternalSiteButtonTextDE ?? string.Empty;
        _model.ExternalSiteButtonTextFR = _model.ExternalSiteButtonTextFR ?? string.Empty;
        _model.ExternalSiteButtonTextES = _model.ExternalSiteButtonTextES ?? string.Empty;
        _model.ExternalSiteButtonLinkNL = _model.ExternalSiteButtonLinkNL ?? string.Empty;
        _model.ExternalSiteButtonLinkGB = _model.ExternalSiteButtonLinkGB ?? string.Empty;
        _model.ExternalSiteButtonLinkDE = _model.ExternalSiteButtonLinkDE ?? string.Empty;
        _model.ExternalSiteButtonLinkFR = _model.ExternalSiteButtonLinkFR ?? string.Empty;
        _model.ExternalSiteButtonLinkES = _model.ExternalSiteButtonLinkES ?? string.Empty;
    }
    
    public async Task CloseDialog()
    {
        // Invoking an EventCallback that the parent never set completes without doing anything.
        await Close.InvokeAsync();
    }

}
