using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using ZenvaVan.Shared.Translations;


namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Dialog that opens the event form for one map point. It closes with Ok(true) when the form
/// finishes and with a cancel result otherwise.
/// </summary>
public class EventCreationDialog : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudDialog>(0);
        __builder.AddAttribute(1, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<ZenvaVan.Frontend.Shared.Components.CreateEventForm>(2);
            __builder2.AddComponentParameter(3, "WhenDone", (object)(System.Action)(() => Done()));
            // The coordinates are passed to the form unchanged.
            __builder2.AddComponentParameter(4, "Latitude", (object?)Latitude);
            __builder2.AddComponentParameter(5, "Longitude", (object?)Longitude);
            __builder2.AddComponentParameter(6, "Close", (object?)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Cancel));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }

    [Parameter]
    public decimal Latitude { get; set; }

    [Parameter]
    public decimal Longitude { get; set; }

    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private void Cancel()
    {
        MudDialog.Close(DialogResult.Cancel());
    }

    private void Done()
    {
        MudDialog.Close(DialogResult.Ok(true));
    }
}
