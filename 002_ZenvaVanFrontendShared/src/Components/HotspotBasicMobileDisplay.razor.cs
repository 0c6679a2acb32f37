/*
 * Code-behind for a compact mobile view of a hotspot, holding only the hotspot, two parent
 * callbacks and injected services, with no logic of its own.
 */
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Extensions;
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class HotspotBasicMobileDisplay : ComponentBase
{
    [Parameter] public PlainHotspot Hotspot { get; set; } = null!;
    /// <summary>
    /// Nothing in this class invokes these callbacks, and an unbound EventCallback does nothing
    /// when invoked.
    /// </summary>
    [Parameter] public EventCallback HideBasicMapInfo { get; set; }
    [Parameter] public EventCallback ShowMoreInfo { get; set; }

    [Inject] public IDialogService DialogService { get; set; } = null!;
    [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

}
