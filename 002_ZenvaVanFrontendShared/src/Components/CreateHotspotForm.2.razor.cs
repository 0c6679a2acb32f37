using ZenvaVan.Shared.Models.API.Requests;
using Microsoft.AspNetCore.Components;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class CreateHotspotForm : ComponentBase
{
    /// <summary>
    /// Icon name for the hotspot's map marker; callers may override the default "LocationOn".
    /// </summary>
    [Parameter] public string MarkerIcon { get; set; } = "LocationOn";

    /// <summary>
    /// Starts as an empty request that the form fills in.
    /// </summary>
    private CreateHotspotRequest _model = new();
    private string _errorMessage = string.Empty;
}
