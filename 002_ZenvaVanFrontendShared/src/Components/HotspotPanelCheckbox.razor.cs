/*
 * Backs a hotspot checkbox: changing visibility reports the hotspot ID and new state to the
 * parent, and clicking the icon or name first shows a hidden hotspot, then asks the parent to
 * center on it.
 */
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class HotspotPanelCheckbox : ComponentBase
{
    [Parameter]
    public PlainHotspotExpanded _hotspot { get; set; }

    [Parameter]
    public EventCallback<(int hotspotID, bool newState)> DisableHotspotEvent { get; set; }

    [Parameter]
    public EventCallback<(decimal, decimal)> CenterOnHotspot { get; set; }
    private bool _isVisibleOnTheMap { get; set; }
    /// <summary>
    /// Binding target; each set stores the value and reports it to the parent without awaiting the
    /// callback.
    /// </summary>
    public bool isVisibleOnTheMap
    {
        get
        {
            return _isVisibleOnTheMap;
        }
        set
        {
            _isVisibleOnTheMap = value;
            DisableHotspot(value).AndForget();

        }
    }

    public async Task DisableHotspot(bool newState)
    {
        await DisableHotspotEvent.InvokeAsync((_hotspot.HotspotID, newState));
    }

    protected override async Task OnInitializedAsync()
    {
        // Setting the property rather than the field reports the default state to the parent once
        // at startup.
        isVisibleOnTheMap = _hotspot.DefaultVisible;
        await base.OnInitializedAsync();
    }

    public async Task IconOrnameClicked()
    {
        if(!_isVisibleOnTheMap)
        {
            await DisableHotspotEvent.InvokeAsync((_hotspot.HotspotID, true));
            isVisibleOnTheMap = true;
        }
        // Centering happens whether or not the hotspot was already visible; latitude comes first.
        await CenterOnHotspot.InvokeAsync((_hotspot.Latitude, _hotspot.Longitude));
    }
}
