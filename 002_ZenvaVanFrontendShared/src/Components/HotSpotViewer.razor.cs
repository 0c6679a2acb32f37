/*
 * Code-behind for a map side panel that lists hotspots and hotspot groups supplied by the parent
 * and turns user actions into parent callbacks. Checking a hotspot asks the parent to place a
 * marker built from that hotspot's data. Unchecking asks the parent to delete that marker by key.
 * Centering on a hotspot forwards its coordinates before closing the drawer, and a contact form
 * dialog can also be opened from here.
 */
using ZenvaVan.Frontend.Shared.Models;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using ZenvaVan.Shared.Models.API;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class HotSpotViewer : ComponentBase
{

    [Parameter]
    public IEnumerable<PlainHotspot> hotspots { get; set; } = Enumerable.Empty<PlainHotspot>();

    [Parameter]
    public IEnumerable<PlainHotspotGroup> hotspotGroups { get; set; } = Enumerable.Empty<PlainHotspotGroup>();

    [Parameter]
    public EventCallback CloseDrawer { get; set; }

    [Inject]
    public IHotspotService hotspotService { get; set; } = null!;

    [Inject]
    public IUserSessionService userSessionService { get; set; } = null!;

    [Inject]
    public NavigationManager Navigation { get; set; } = null!;

    [Inject]
    public ISnackbar toastService { get; set; } = null!;

    [Parameter]
    public EventCallback<MarkerWithInfoPlaceArgs> DoMarkerPlacement { get; set; }

    [Parameter]
    public EventCallback<(decimal Latitude, decimal Longitude)> CenterOnHotspot { get; set; }

    [Parameter]
    public EventCallback<string> DoMarkerDeletion { get; set; }

    [Inject]
    public IDialogService DialogService { get; set; } = null!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    /// <summary>
    /// A checked entry looks its ID up in hotspots, and an ID not found there is ignored with no
    /// marker placed. An unchecked entry needs no lookup, so the deletion request is sent even if
    /// the hotspot is no longer in the list.
    /// </summary>
    private async Task HandleCheck((int HotspotID, bool Checked) arguments)
    {
        if (arguments.Checked)
        {
            var hotspot = hotspots.Where(x => x.HotspotID == arguments.HotspotID).FirstOrDefault();
            if (hotspot is null)
            {
                return;
            }

            await DoMarkerPlacement.InvokeAsync(new MarkerWithInfoPlaceArgs(
                hotspot.Latitude,
                hotspot.Longitude,
                hotspot.MarkerIconName,
                hotspot.HotspotID,
                hotspot.Name,
                hotspot.Description,
                hotspot.OpeningTimes));
        }
        else
        {
            // The deletion key is the ID with an h prefix, so ID 42 gives "h42".
            await DoMarkerDeletion.InvokeAsync($"h{arguments.HotspotID}");
        }
    }

    private async Task CenterOnHotspotAsync((decimal Latitude, decimal Longitude) latlng)
    {
        await CenterOnHotspot.InvokeAsync(latlng);
        // The drawer closes only after the parent's centering callback has completed.
        await CloseDrawer.InvokeAsync();
    }

    private async Task OpenContactFormAsync()
    {
        await DialogService.ShowAsync<RMContactFormDialog>();
    }
}
