/*
 * Shows a MudBlazor dialog that wraps CreateHotspotForm for a given coordinate and turns the
 * form's outcome into the dialog result: completion closes it with Ok(true), and the form's close
 * request closes it with Cancel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

public class HotspotCreationDialog : ComponentBase {
    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;
    [Inject]
    public IStringLocalizer<AdministrativeTexts>? _localizer { get; set; }

    [Parameter]
    public decimal Latitude { get; set; }

    [Parameter]
    public decimal Longitude { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content => {
            content.OpenComponent<CreateHotspotForm>(2);
            // WhenDone is a plain Action and Close is an EventCallback; each value's type must
            // match the form's parameter type, or rendering fails.
            content.AddComponentParameter(3, "WhenDone", new Action(Done));
            content.AddComponentParameter(4, "Latitude", Latitude);
            content.AddComponentParameter(5, "Longitude", Longitude);
            content.AddComponentParameter(6, "Close", EventCallback.Factory.Create(this, Cancel));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void Cancel() {
        MudDialog.Close(DialogResult.Cancel());
    }

    private void Done() {
        MudDialog.Close(DialogResult.Ok(true));
    }
}
