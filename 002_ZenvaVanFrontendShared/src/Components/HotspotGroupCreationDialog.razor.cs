/*
 * Shows a MudBlazor dialog around CreateHotspotGroupForm, which gets no input data here. The
 * form's completion closes the dialog with Ok(true) and its close request closes it with Cancel,
 * so an awaiting caller can tell a finished form from an abort.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

public class HotspotGroupCreationDialog : ComponentBase {
    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;
    [Inject]
    public IStringLocalizer<AdministrativeTexts>? _localizer { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        // No DialogActions fragment is set, so this component's own code closes the dialog only
        // through the two callbacks handed to the form.
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content => {
            content.OpenComponent<CreateHotspotGroupForm>(2);
            content.AddComponentParameter(3, "WhenDone", new Action(Done));
            content.AddComponentParameter(4, "Close", EventCallback.Factory.Create(this, Cancel));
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
