/*
 * Renders a help dialog that explains hotspots, hotspot groups and the fields needed when adding a
 * hotspot. Every visible string is looked up by key in the AdministrativeTexts localizer, so the
 * wording lives in resources rather than here. The body is a series of MudText blocks, the last
 * holding a list of four arrow-marked items. A single Ok button closes the dialog, and the caller
 * gets no data back.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

public class HotspotInfo : ComponentBase {
    /// <summary>
    /// SVG path markup passed as the Icon of each list item; MudBlazor draws it inside its own svg
    /// element, so it must stay inner markup rather than a complete svg tag.
    /// </summary>
    private const string ArrowIcon = "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>";

    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;
    [Inject]
    public IStringLocalizer<AdministrativeTexts>? _localizer { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // Sequence numbers are fixed literals so Blazor's diff can match each frame across
        // renders; a new node needs its own unique literal, never one computed in a loop.
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content => {
            content.OpenComponent<MudText>(2);
            content.AddComponentParameter(3, "Typo", Typo.body2);
            content.AddAttribute(4, "ChildContent", (RenderFragment)(text => {
                // The indexer returns a LocalizedString, and the cast yields its text for display.
                text.AddContent(5, (string)_localizer!["HotspotInfo"]);
            }));
            content.CloseComponent();
            // Whitespace-only markup between blocks affects only inline spacing in the rendered
            // HTML.
            content.AddMarkupContent(6, "\n\n        ");
            content.OpenComponent<MudText>(7);
            // mt-4 adds top margin so each h6 heading stands apart from the paragraph above it.
            content.AddComponentParameter(8, "Class", "mt-4");
            content.AddComponentParameter(9, "Typo", Typo.h6);
            content.AddAttribute(10, "ChildContent", (RenderFragment)(text => {
                text.AddContent(11, (string)_localizer!["Groups"]);
            }));
            content.CloseComponent();
            content.AddMarkupContent(12, "\n        ");
            content.OpenComponent<MudText>(13);
            content.AddComponentParameter(14, "Typo", Typo.body2);
            content.AddAttribute(15, "ChildContent", (RenderFragment)(text => {
                text.AddContent(16, (string)_localizer!["HotspotGroupInfo"]);
            }));
            content.CloseComponent();
            content.AddMarkupContent(17, "\n \n        ");
            content.OpenComponent<MudText>(18);
            content.AddComponentParameter(19, "Class", "mt-4");
            content.AddComponentParameter(20, "Typo", Typo.h6);
            content.AddAttribute(21, "ChildContent", (RenderFragment)(text => {
                text.AddContent(22, (string)_localizer!["AddingHotspot"]);
            }));
            content.CloseComponent();
            content.AddMarkupContent(23, "\n        ");
            content.OpenComponent<MudText>(24);
            content.AddComponentParameter(25, "Typo", Typo.body2);
            content.AddAttribute(26, "ChildContent", (RenderFragment)(text => {
                text.AddContent(27, (string)_localizer!["AddingHotspotInfo"]);
                text.AddMarkupContent(28, "\n\n            ");
                // The list is nested inside the body MudText so the bullets follow the
                // introductory sentence. It is read-only because the items are informational
                // only.
                text.OpenComponent<MudList<string>>(29);
                // ReadOnly stops item selection, Dense tightens the rows, and Gutters false
                // removes side padding so the bullets line up with the paragraph text.
                text.AddComponentParameter(30, "ReadOnly", true);
                text.AddComponentParameter(31, "Dense", true);
                text.AddComponentParameter(32, "Gutters", false);
                text.AddAttribute(33, "ChildContent", (RenderFragment)(list => {
                    list.OpenComponent<MudListItem<string>>(34);
                    // The four items differ only in their localizer key; the same arrow icon marks
                    // each one.
                    list.AddComponentParameter(35, "Icon", ArrowIcon);
                    list.AddComponentParameter(36, "Text", (string)_localizer!["HotspotNameInfo"]);
                    list.CloseComponent();
                    list.AddMarkupContent(37, "\n                ");
                    list.OpenComponent<MudListItem<string>>(38);
                    list.AddComponentParameter(39, "Icon", ArrowIcon);
                    list.AddComponentParameter(40, "Text", (string)_localizer!["HotspotDescriptionInfo"]);
                    list.CloseComponent();
                    list.AddMarkupContent(41, "\n                ");
                    list.OpenComponent<MudListItem<string>>(42);
                    list.AddComponentParameter(43, "Icon", ArrowIcon);
                    list.AddComponentParameter(44, "Text", (string)_localizer!["HotspotOpeningTimesInfo"]);
                    list.CloseComponent();
                    list.AddMarkupContent(45, "\n                ");
                    list.OpenComponent<MudListItem<string>>(46);
                    list.AddComponentParameter(47, "Icon", ArrowIcon);
                    list.AddComponentParameter(48, "Text", (string)_localizer!["HotspotActiveInfo"]);
                    list.CloseComponent();
                }));
                text.CloseComponent();
            }));
            content.CloseComponent();
        }));
        // DialogActions is MudDialog's footer slot, rendered apart from DialogContent.
        builder.AddAttribute(49, "DialogActions", (RenderFragment)(actions => {
            actions.OpenComponent<MudButton>(50);
            actions.AddComponentParameter(51, "Color", Color.Primary);
            actions.AddComponentParameter(52, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            actions.AddAttribute(53, "ChildContent", (RenderFragment)(button => {
                button.AddContent(54, (string)_localizer!["Ok"]);
            }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Closes with a Cancel result even though the button reads Ok, so a caller awaiting the dialog
    /// sees it as canceled in every case.
    /// </summary>
    private void Submit() {
        MudDialog.Close(DialogResult.Cancel());
    }
}
