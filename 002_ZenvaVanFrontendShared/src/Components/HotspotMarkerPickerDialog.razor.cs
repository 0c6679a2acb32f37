using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Lets the admin pick a marker icon; closes with Ok(name of an Icons.Material.Filled field) or
/// Cancel.
/// </summary>
public partial class HotspotMarkerPickerDialog
{
    /// <summary>
    /// Each name is also the marker image leaflet/images/marker-icon-{name}.svg on the map.
    /// </summary>
    public static readonly string[] MarkerIconNames =
    [
        "LocationOn", "Restaurant", "LocalCafe", "Pool", "LocalParking", "Wc",
        "ShoppingCart", "SportsSoccer", "Celebration", "Info", "LocalFireDepartment", "Pets"
    ];

    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private void Pick(string name) => MudDialog.Close(DialogResult.Ok(name));

    private void Cancel() => MudDialog.Cancel();
}

/// <summary>
/// The same picker, for event markers.
/// </summary>
public class EventMarkerPickerDialog : HotspotMarkerPickerDialog
{
}
