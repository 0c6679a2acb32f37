using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class EditEventForm : ComponentBase
{
    /// <summary>
    /// Initialised so the form has an event and a request to bind to before any data is loaded;
    /// neither is ever null.
    /// </summary>
    private PlainEventExpanded _event { get; set; } = new PlainEventExpanded();
    private UpdateEventRequest _model = new UpdateEventRequest();
    private string _errorMessage = string.Empty;

    public string MarkerIcon { get; set; } = string.Empty;

}
