/*
 * Backs a form component that collects a new hotspot's data and submits it through the hotspot
 * service. On initialization it loads the hotspot groups and prefills the request model so the
 * hotspot is visible, uses a default marker icon and is open all day on every day. Assigning
 * selectedHotspotGroupId runs HandleGroupChange, which links the model to that group and takes
 * over the group's marker icon when the group has a default icon. On submit, CreateHotspotAsync
 * copies the map coordinates and the per-day times into the request and replaces null translations
 * with empty strings. It then creates the hotspot, looks up its ID to upload any chosen photo, and
 * calls WhenDone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Database;

#nullable disable
namespace ZenvaVan.Frontend.Shared.Components;

public partial class CreateHotspotForm : ComponentBase
{
    [Inject]
    public IHotspotService hotspotService { get; set; }

    [Inject]
    public IUserSessionService sessionService { get; set; }

    [Inject]
    public IDialogService DialogService { get; set; }

    [Inject]
    public NavigationManager Navigation { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

    [Inject]
    public ISnackbar toastService { get; set; }

    /// <summary>
    /// True while the groups load and while a create request runs. CreateHotspotAsync catches every
    /// exception, so it always resets this flag to false.
    /// </summary>
    private bool _isBusy;

    /// <summary>
    /// HandleGroupChange sets this to true only when the selected group is found, uses its default
    /// icon and has a non-empty MarkerIconName. Every other case resets it to false.
    /// </summary>
    public bool GroupHasDefaultMarker = false;

    /// <summary>
    /// The displayed icon name. HandleGroupChange and the picker dialog keep it in step with
    /// _model.MarkerIconName.
    /// </summary>
    [Parameter] public string MarkerIcon { get; set; } = "LocationOn";

    private CreateHotspotRequest _model = new();
    private string _errorMessage = string.Empty;

    public bool defaultIsDisabled { get; set; }

    /// <summary>
    /// The last file picked. If it is null when the hotspot is created, no photo upload is tried.
    /// </summary>
    private IBrowserFile _file { get; set; }

    [Parameter]
    public Action WhenDone { get; set; }

    [Parameter]
    public EventCallback Close { get; set; } 
    [Parameter]
    public Decimal Latitude { get; set; }
    [Parameter]
    public Decimal Longitude { get; set; }

    private int _selectedHotspotGroupId { get; set; }
    /// <summary>
    /// The setter has a side effect: every assignment, including the 0 set during initialization,
    /// runs HandleGroupChange and triggers a re-render. A value of 0 means no group.
    /// </summary>
    public int selectedHotspotGroupId { get {return _selectedHotspotGroupId; }
        set { _selectedHotspotGroupId = value;
            HandleGroupChange();
        } }

    public bool IsExpandedPhotoPanel { get; set; }
    public bool IsExpandedOpeningTimesPanel { get; set; }
    public bool IsExpandedExternalLinkPanel { get; set; }

        public void HandleGroupChange()
    {
        if (selectedHotspotGroupId != 0)
        {
            _model.HotspotGroupID = _selectedHotspotGroupId;
            // plainHotspotGroups must already be loaded here, because FirstOrDefault throws on a
            // null sequence.
            var group = plainHotspotGroups.FirstOrDefault(o => o.HotspotGroupID == _selectedHotspotGroupId);
            GroupHasDefaultMarker = group != null && group.UsesDefaultIcon;

            if (GroupHasDefaultMarker && group != null && !string.IsNullOrEmpty(group.MarkerIconName))
            {
                // Groups with a default icon have a known marker icon, so set it in both the model and display field
                _model.MarkerIconName = group.MarkerIconName;
                MarkerIcon = _model.MarkerIconName;
            }
            else
            {
                // The group was not found, or it uses a default icon but names none. The flag is
                // cleared and the model keeps its current marker icon.
                GroupHasDefaultMarker = false; 
            }
        }
        else
        {
            GroupHasDefaultMarker = false; 
            // With no group selected, the request is posted with a null group ID.
            _model.HotspotGroupID = null;
        }
        StateHasChanged();
    }

    // Holds the full list of group names with their IDs and extra metadata
    private IEnumerable<PlainHotspotGroup> plainHotspotGroups { get; set; }

    protected override async Task OnInitializedAsync()
    {
        _isBusy = true;
        
        // The groups are loaded first so that later group selections can look up their icon data.
        plainHotspotGroups = await hotspotService.GetHotspotGroupsWithoutHotspotsAsync();

        // Needed to post the right HotspotGroup as part of the object 
        this.selectedHotspotGroupId = 0;
        
        // Set some defaults to prefill the dialog
        _model.IsVisible = true;
        // This is the same value as MarkerIcon's default, so the model and the display start out
        // in agreement.
        _model.MarkerIconName = "LocationOn";

        // Each day starts open from 00:00 to 23:59 and not closed. TimeSpan(23, 59, 0) is 23 hours
        // and 59 minutes.
        _model.MonStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.MonEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedMon = false;

        _model.TueStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.TueEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedTue = false;

        _model.WedStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.WedEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedWed = false;

        _model.ThuStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.ThuEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedThu = false;

        _model.FriStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.FriEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedFri = false;

        _model.SatStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.SatEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedSat = false;

        _model.SunStartTimeUtc = new TimeSpan(0, 0, 0);
        _model.SunEndTimeUtc = new TimeSpan(23, 59, 0);
        _model.IsClosedSun = false;

        _isBusy = false;
        StateHasChanged();

        await base.OnInitializedAsync();
    }

    public void ExpandAllPanels()
    {
        IsExpandedPhotoPanel = true;
        IsExpandedExternalLinkPanel = true;
        IsExpandedOpeningTimesPanel = true;
    }

    private async Task CreateHotspotAsync()
    {
        // The coordinates come from the component parameters at submit time, not from form input.
        _model.Latitude = Latitude;
        _model.Longitude = Longitude;
        // DefaultVisible keeps the default-visible switch's choice, but a hidden hotspot is never
        // saved as default visible.
        _model.DefaultVisible = _model.DefaultVisible && _model.IsVisible;
        _model.FileKeyID = 1;

        // Copy the UI fields to the right model
        _model.OpeningTimes = new OpeningTimes(
            new OpeningTime(_model.MonStartTimeUtc, _model.MonEndTimeUtc, _model.IsClosedMon),
            new OpeningTime(_model.TueStartTimeUtc, _model.TueEndTimeUtc, _model.IsClosedTue),
            new OpeningTime(_model.WedStartTimeUtc, _model.WedEndTimeUtc, _model.IsClosedWed),
            new OpeningTime(_model.ThuStartTimeUtc, _model.ThuEndTimeUtc, _model.IsClosedThu), 
            new OpeningTime(_model.FriStartTimeUtc, _model.FriEndTimeUtc, _model.IsClosedFri),
            new OpeningTime(_model.SatStartTimeUtc, _model.SatEndTimeUtc, _model.IsClosedSat),
            new OpeningTime(_model.SunStartTimeUtc, _model.SunEndTimeUtc, _model.IsClosedSun)
        );

        // Optional language fields are sent as empty strings rather than null.
        SetNullTranslationsToEmptyString();

        _isBusy = true;
        _errorMessage = string.Empty;

        try
        {
            // If this throws, the ID lookup, the toast, the upload and WhenDone are all skipped,
            // and a catch below handles the error.
            await hotspotService.CreateHotspotAsync(_model);

            // Because the ID is needed to upload a photo, we gotta fetch the most recent HotspotID
            int hotspotId = await hotspotService.GetMostRecentHotspotIDAsync(_model.NameNL);

            // The %hotspotname% placeholder in the localized text is replaced with the Dutch name.
            toastService.Add(_localizer["CreateHotspotSuccess"].Value.Replace("%hotspotname%", _model.NameNL));

            if (_file != null)
            {
                // A failed upload only shows a warning toast. The hotspot already exists, so the
                // flow goes on to WhenDone.
                try
                {
                    await hotspotService.UploadHotspotPhotoAsync(hotspotId, _file);
                    toastService.Add(_localizer["UploadPhotoSuccess"], Severity.Success);
                }
                catch
                {
                    toastService.Add(_localizer["UnknownError"], Severity.Warning);
                }
            }
            WhenDone!();
        }
        catch (ApiException e)
        {
            // API errors show the server's message in the form; other failures fall back to the
            // localized UnknownError text.
            var response = e.Response;
            _errorMessage = response.Message;
        }
        catch (UnauthorizedRequestException)
        {
            // The session service handles the expired session, and _errorMessage stays empty.
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (Exception)
        {
            _errorMessage = _localizer["UnknownError"];
        }
        // This line runs on every path, because all exceptions above are caught.
        _isBusy = false;
    }

    public void HandleDisableDefaultVisibleSwitch()
    {
        // Turning the switch off also clears DefaultVisible, so it can't be saved as true while
        // disabled. Turning the switch back on leaves it false. For example, with DefaultVisible
        // true and the switch enabled, one call makes DefaultVisible false and defaultIsDisabled
        // true.
        if (!defaultIsDisabled)
        {
            _model.DefaultVisible = false;
        }
        defaultIsDisabled = !defaultIsDisabled;
        StateHasChanged();
    }

    private void FilesChanged(IBrowserFile file)
    {
        _file = file;
    }

    private async Task OpenMarkerPickerDialogAsync()
    {
        var parameters = new DialogParameters();

        var options = new DialogOptions() { CloseOnEscapeKey = true, FullWidth = true };

        var dialog = DialogService.Show<HotspotMarkerPickerDialog>(
            _localizer["ChooseMarkerSymbol"],
            parameters,
            options
        );

        var result = await dialog.Result;

        if (!result.Canceled)
        {
            // A null or non-string result gives an empty string. That empty string is then stored
            // as the icon for both the model and the display.
            string markerIconName = result.Data as string ?? string.Empty;
            _model.MarkerIconName = markerIconName;
            MarkerIcon = markerIconName;
        }
    }

    private void SetNullTranslationsToEmptyString()
    {
        // The Dutch name is left untouched here, since it is also used for the success toast and
        // the ID lookup.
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
        // If the parent bound nothing to Close, invoking the default EventCallback does nothing.
        await this.Close.InvokeAsync();
    }
}
