/*
 * Code-behind for a hotspot info panel for administrators. The parent passes in the hotspot and
 * its callbacks. The delete and edit handlers each pass the hotspot id to the parent, then ask the
 * parent to hide the map info.
 */
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class HotspotAdminInfoDisplay : ComponentBase
{
    [Parameter] public PlainHotspot Hotspot { get; set; } = null!;
    [Parameter] public EventCallback<int> HandleEdit { get; set; }
    [Parameter] public EventCallback<int> HandleDelete { get; set; }
    [Parameter] public EventCallback HideMapInfo { get; set; }

    [Inject] public IDialogService DialogService { get; set; } = null!;
    [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    public async Task HandleDeleteAsync(int id)
    {
        // Awaited first, so the panel is hidden only after the parent's delete work completes.
        await this.HandleDelete.InvokeAsync(id);
        await this.HideMapInfo.InvokeAsync();
    }

    public async Task HandleEditAsync(int id)
    {
        await this.HandleEdit.InvokeAsync(id);
        // Re-renders this component once the edit callback returns, before the hide request.
        this.StateHasChanged();
        await this.HideMapInfo.InvokeAsync();
    }
}
