/*
 * Backs a Blazor form that edits one map hotspot. The Hotspot parameter seeds an
 * UpdateHotspotRequest model, and the form's inputs edit that model. UpdateHotspotAsync rebuilds
 * the opening times, sends the update, optionally uploads a chosen photo, then calls WhenDone.
 * OnInitializedAsync loads the hotspot groups that group selection needs to decide whether a
 * group's default marker overrides the icon. Both the group handler and the marker picker write
 * MarkerIconName and MarkerIcon together so they stay in step, and failures end up in
 * _errorMessage.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenvaVan.Frontend.Shared.Components;
public partial class EditHotspotForm : ComponentBase
{
    private bool _isBusy;
    /// <summary>
    /// True only while the selected group uses its default icon; HandleGroupChange recomputes it on
    /// every group change.
    /// </summary>
    public bool GroupHasDefaultMarker = false;
    private PlainHotspotExpanded _hotspot { get; set; } = new();

    private UpdateHotspotRequest _model = new();
    private string _errorMessage = string.Empty;

    [Parameter]
    public string MarkerIcon { get; set; } = string.Empty;

    [Parameter]
    public PlainHotspotExpanded Hotspot
    {
        get => _hotspot;
        set
        {
            // This is a reference check, so a new instance with identical values still rebuilds
            // the model.
            if (ReferenceEquals(_hotspot, value))
            {
                return;
            }
            _hotspot = value;
            // Assigning a different Hotspot rebuilds the model and drops any unsaved edits; a
            // parent re-render that passes the same Hotspot again keeps them.
            _model = new UpdateHotspotRequest(_hotspot.HotspotID, _hotspot.HotspotGroupID, _hotspot.Latitude, _hotspot.Longitude,
                            _hotspot.NameTranslation.DutchText, _hotspot.NameTranslation.EnglishText, _hotspot.NameTranslation.GermanText, _hotspot.NameTranslation.FrenchText, _hotspot.NameTranslation.SpanishText,
                            _hotspot.DescriptionTranslation.DutchText, _hotspot.DescriptionTranslation.EnglishText, _hotspot.DescriptionTranslation.GermanText, _hotspot.DescriptionTranslation.FrenchText, _hotspot.DescriptionTranslation.SpanishText,
                            _hotspot.FileKeyID, _hotspot.HasOpeningTimes, _hotspot.OpeningTimes, _hotspot.IsVisible, _hotspot.DefaultVisible,
                            _hotspot.MarkerIconName, _hotspot.HasButtonToExternalSite, _hotspot.ExternalSiteButtonText.DutchText, _hotspot.ExternalSiteButtonText.EnglishText, _hotspot.ExternalSiteButtonText.GermanText, _hotspot.ExternalSiteButtonText.FrenchText, _hotspot.ExternalSiteButtonText.SpanishText,
                            _hotspot.ExternalSiteButtonLink.DutchText, _hotspot.ExternalSiteButtonLink.EnglishText, _hotspot.ExternalSiteButtonLink.GermanText, _hotspot.ExternalSiteButtonLink.FrenchText, _hotspot.ExternalSiteButtonLink.SpanishText);
        }

    }

    [Inject]
    public IHotspotService hotspotService { get; set; }
    [Inject]
    public IDialogService DialogService { get; set; }
    [Inject]
    public NavigationManager Navigation { get; set; }
    [Inject]
    public IUserSessionService sessionService { get; set; }
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }
    [Inject]
    public ISnackbar toastService { get; set; }

    public bool defaultIsDisabled { get; set; } = false;

    [Parameter]
    public Action WhenDone { get; set; }

    [Parameter]
    public EventCallback Close { get; set; }

    private IBrowserFile _file { get; set; }
    private int _selectedHotspotGroupId { get; set; }
    /// <summary>
    /// Every assignment runs HandleGroupChange, even with an unchanged value; code that must not
    /// trigger it writes the backing field instead.
    /// </summary>
    public int selectedHotspotGroupId
    {
        get => _selectedHotspotGroupId;
        set
        {
            _selectedHotspotGroupId = value;
            HandleGroupChange();
        }
    }

    public bool IsExpandedPhotoPanel { get; set; } = false;
    public bool IsExpandedOpeningTimesPanel { get; set; } = false;
    public bool IsExpandedExternalLinkPanel { get; set; } = false;

    private IEnumerable<PlainHotspotGroup> plainHotspotGroups { get; set; }

    public void HandleGroupChange()
    {
        // Zero stands for "no group", which clears the model's group to null.
        if(selectedHotspotGroupId != 0)
        {
            _model.HotspotGroupID = selectedHotspotGroupId;
            // This needs plainHotspotGroups, which OnInitializedAsync loads. An id missing from
            // that list yields null, so no default marker applies.
            var chosenGroup = plainHotspotGroups.FirstOrDefault(o => o.HotspotGroupID == _selectedHotspotGroupId);
            GroupHasDefaultMarker = chosenGroup != null && chosenGroup.UsesDefaultIcon;
            // For a group with UsesDefaultIcon true, its MarkerIconName overwrites the model's
            // icon. Otherwise the current icon is kept.
            if (GroupHasDefaultMarker && chosenGroup != null)
            {
                _model.MarkerIconName = chosenGroup.MarkerIconName;
                MarkerIcon = _model.MarkerIconName;
            } else
            {
                GroupHasDefaultMarker = false;
            }

        } else
        {
            GroupHasDefaultMarker = false;
            _model.HotspotGroupID = null;
        }

        StateHasChanged();
    }

    public void ExpandAllPanels()
    {
        IsExpandedPhotoPanel = true;
        IsExpandedExternalLinkPanel = true;
        IsExpandedOpeningTimesPanel = true;
    }

    protected override async Task OnInitializedAsync()
    {
        _isBusy = true;
        plainHotspotGroups = await hotspotService.GetHotspotGroupsWithoutHotspotsAsync();
        // Blazor assigns parameters before OnInitializedAsync, so _model has already been built
        // from Hotspot here.
        MarkerIcon = _model.MarkerIconName;
        StateHasChanged();
        await base.OnInitializedAsync();
        // Setting the backing field avoids HandleGroupChange, so the initial selection leaves the
        // model and marker untouched. A hotspot with no group shows as 0.
        _selectedHotspotGroupId = _model.HotspotGroupID != null ? _model.HotspotGroupID.Value : 0;
        _isBusy = false;
    }

    private async Task UpdateHotspotAsync()
    {
        _isBusy = true;
        _errorMessage = string.Empty;
        // Default visibility keeps the default-visible switch's choice, but a hidden hotspot is
        // never saved as default visible.
        _model.DefaultVisible = _model.DefaultVisible && _model.IsVisible;


        // Opening times are rebuilt from the seven per-day fields on every save, replacing
        // whatever the model carried before.
        var createdOpeningTimes = new OpeningTimes(new OpeningTime(_model.MonStartTimeUtc, _model.MonEndTimeUtc, _model.IsClosedMon),
                                                    new OpeningTime(_model.TueStartTimeUtc, _model.TueEndTimeUtc, _model.IsClosedTue),
                                                    new OpeningTime(_model.WedStartTimeUtc, _model.WedEndTimeUtc, _model.IsClosedWed),
                                                    new OpeningTime(_model.ThuStartTimeUtc, _model.ThuEndTimeUtc, _model.IsClosedThu),
                                                    new OpeningTime(_model.FriStartTimeUtc, _model.FriEndTimeUtc, _model.IsClosedFri),
                                                    new OpeningTime(_model.SatStartTimeUtc, _model.SatEndTimeUtc, _model.IsClosedSat),
                                                    new OpeningTime(_model.SunStartTimeUtc, _model.SunEndTimeUtc, _model.IsClosedSun));
        _model.OpeningTimes = createdOpeningTimes;


        try
        {

            await hotspotService.UpdateHotspotAsync(_model);
            
            // The success message fills its %hotspotname% placeholder with the Dutch name.
            toastService.Add(_localizer["UpdateHotspotSuccess"].Value.Replace("%hotspotname%", _model.NameNL), Severity.Normal);
            // The photo is sent only after the update succeeds. An upload failure only shows a
            // warning toast and still lets WhenDone run.
            if (_file is not null)
            {
                try
                {
                    await hotspotService.UploadHotspotPhotoAsync(_hotspot.HotspotID, _file);
                    toastService.Add(_localizer["UploadPhotoSuccess"], Severity.Success);
                }
                catch (Exception)
                {
                    toastService.Add(_localizer["UnknownError"], Severity.Warning);
                }
            }

            
            // Reached only when the update call did not throw.
            WhenDone();
        }
        catch (UnauthorizedRequestException)
        {
            // An unauthorized response goes to the session service and leaves _errorMessage empty.
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException ex)
        {
            var response = ex.Response;
            _errorMessage = response.Message;
        }
        catch (Exception)
        {
            _errorMessage = _localizer["UnknownError"];
        }

        // Every exception from the update is caught, so the busy flag is always cleared here.
        _isBusy = false;
    }


    //if default visible is disabled, set it to false
    public void HandleDisableDefaultVisibleSwitch()
    {
        // Disabling the switch forces DefaultVisible to false. Re-enabling it does not restore the
        // earlier value.
        if (!defaultIsDisabled)
        {
            _model.DefaultVisible = false;
        }
            

        defaultIsDisabled = !defaultIsDisabled;
        StateHasChanged();
    }

    private void FilesChanged(IBrowserFile file)
    {
        // Only the latest selected file is kept. It is sent on the next save.
        this._file = file;
    }

    private async Task OpenMarkerPickerDialogAsync()
    {

        var parameters = new DialogParameters();

        var options = new DialogOptions { CloseOnEscapeKey = true, FullWidth = true };

        var dialog = await DialogService.Show<HotspotMarkerPickerDialog>(_localizer["ChooseMarkerSymbol"],
            parameters, options).Result;

        // A cancelled dialog leaves the icon unchanged. Result data that is not a string becomes
        // an empty icon name.
        if (!dialog.Canceled)
        {
            var iconName = dialog.Data as string ?? string.Empty;
            _model.MarkerIconName = iconName;
            MarkerIcon = iconName;
        }
    }
    public async Task CloseDialog()
    {
        // Closing raises the parent's Close callback without saving, so unsaved edits are left
        // behind.
        await Close.InvokeAsync();
    }
}
