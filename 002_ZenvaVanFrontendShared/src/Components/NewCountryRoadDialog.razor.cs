/*
 * Shows a MudBlazor dialog around NewCountryRoadForm, forwarding the drawn line and the IDs of the
 * roads that its start and end points attach to. When the form completes, the dialog closes with
 * Ok(true). A Cancel button rendered below a divider closes it with a Cancel result, so an
 * awaiting caller sees one of these two outcomes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

public class NewCountryRoadDialog : ComponentBase {
    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;
    [Inject]
    public IStringLocalizer<AdministrativeTexts>? _localizer { get; set; }

    [Parameter]
    public IEnumerable<PlainDbCoords> Line { get; set; } = null!;

    [Parameter]
    public int? StartPointAttachedRoadID { get; set; }

    [Parameter]
    public int? EndPointAttachedRoadID { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content => {
            // Unlike the hotspot dialogs, the form gets no Close callback here; cancelling goes
            // through this dialog's own button.
            content.OpenComponent<NewCountryRoadForm>(2);
            content.AddComponentParameter(3, "WhenDone", new Action(Done));
            content.AddComponentParameter(4, "Line", Line);
            content.AddComponentParameter(5, "StartPointAttachedRoadID", StartPointAttachedRoadID);
            content.AddComponentParameter(6, "EndPointAttachedRoadID", EndPointAttachedRoadID);
            content.CloseComponent();
            content.AddMarkupContent(7, "\n        ");
            content.OpenComponent<MudDivider>(8);
            content.AddComponentParameter(9, "Class", "my-2");
            content.CloseComponent();
            content.AddMarkupContent(10, "\n        ");
            content.OpenComponent<MudGrid>(11);
            // FlexEnd pushes the single MudItem, and with it the Cancel button, to the right edge
            // of the grid.
            content.AddComponentParameter(12, "Justify", Justify.FlexEnd);
            content.AddAttribute(13, "ChildContent", (RenderFragment)(grid => {
                grid.OpenComponent<MudItem>(14);
                grid.AddAttribute(15, "ChildContent", (RenderFragment)(item => {
                    item.OpenComponent<MudButton>(16);
                    item.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(18, "ChildContent", (RenderFragment)(button => {
                        button.AddContent(19, (string)_localizer!["Cancel"]);
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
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
