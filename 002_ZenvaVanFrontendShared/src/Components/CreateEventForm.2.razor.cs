using ZenvaVan.Shared.Models.API.Requests;
using Microsoft.AspNetCore.Components;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class CreateEventForm : ComponentBase
{
    /// <summary>
    /// Starts as an empty request so the form always binds to a non-null model.
    /// </summary>
    private CreateEventRequest _model = new();

    /// <summary>
    /// Empty means no error to show.
    /// </summary>
    private string _errorMessage = string.Empty;
    public string MarkerIcon { get; set; } = "LocationOn";
}
