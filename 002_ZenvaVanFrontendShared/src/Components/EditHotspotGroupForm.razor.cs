/*
 * Edits an existing hotspot group. The HotspotGroup parameter seeds an UpdateHotspotGroupRequest
 * with the group's id, five names, default-icon flag and icon. The marker picker may then change
 * the icon, and SubmitAsync sends the request through the hotspot service. A successful save calls
 * WhenDone; an unauthorized request goes to the session service; a refused one shows the API's
 * message; anything else shows a localized generic text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Changes a hotspot group's five names and marker icon.
/// </summary>
public partial class EditHotspotGroupForm
{
    [Inject] public IHotspotService hotspotService { get; set; } = null!;
    [Inject] public IUserSessionService sessionService { get; set; } = null!;
    [Inject] public IDialogService DialogService { get; set; } = null!;
    [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    [Parameter] public Action WhenDone { get; set; } = null!;
    [Parameter] public EventCallback Close { get; set; }

    [Parameter]
    public PlainHotspotGroupExpanded HotspotGroup
    {
        get => _hotspotGroup;
        set
        {
            // Blazor sets parameters again whenever the parent re-renders; skipping the same
            // instance keeps the admin's unsaved edits in _model from being replaced by the
            // group's stored values.
            if (ReferenceEquals(_hotspotGroup, value))
            {
                return;
            }
            _hotspotGroup = value;
            // Builds a fresh request from the group's values, so editing _model does not change
            // the passed group object.
            _model = new UpdateHotspotGroupRequest(value.HotspotGroupID, value.NameTranslation.DutchText, value.NameTranslation.EnglishText,
                value.NameTranslation.GermanText, value.NameTranslation.FrenchText, value.NameTranslation.SpanishText, value.UsesDefaultIcon, value.MarkerIconName);
        }
    }

    /// <summary>
    /// Starts as an empty group, so the getter returns an object before the parameter is first set.
    /// </summary>
    private PlainHotspotGroupExpanded _hotspotGroup = new();
    private UpdateHotspotGroupRequest _model = new();
    private bool _isBusy;
    private string _errorMessage = string.Empty;

    private async Task SubmitAsync()
    {
        _isBusy = true;
        _errorMessage = string.Empty;
        try
        {
            await hotspotService.UpdateHotspotGroupAsync(_model);
            WhenDone();
        }
        catch (UnauthorizedRequestException)
        {
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException e)
        {
            _errorMessage = e.Response.Message;
        }
        catch (Exception)
        {
            _errorMessage = _localizer["UnknownError"];
        }
        // Cleared after the try and its catches, so the buttons come back after any caught
        // failure.
        _isBusy = false;
    }

    private async Task OpenMarkerPickerDialogAsync()
    {
        var options = new DialogOptions { CloseOnEscapeKey = true, FullWidth = true };
        var result = await DialogService.Show<HotspotMarkerPickerDialog>(_localizer["ChooseMarkerSymbol"], new DialogParameters(), options).Result;
        // Cancel keeps the current icon, while an Ok without a string payload empties it; picking
        // never changes UsesDefaultIcon in the request.
        if (!result.Canceled)
            _model.MarkerIconName = result.Data as string ?? string.Empty;
    }
}
