/*
 * Renders a compact, clickable card for an expanded event: a Material icon looked up by the
 * event's marker name, next to the event's Dutch name translation. Clicking anywhere on the card
 * passes the event's latitude and longitude to CenterOnEvent. A style block is also emitted after
 * the card. Because style elements apply page-wide, its hover rule also affects other .hovereffect
 * elements, such as EventGuestPanelItem rows.
 */
using Blazored.LocalStorage;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System;
using System.Web;

namespace ZenvaVan.Frontend.Shared.Components;

public class EventPanelDisplay : ComponentBase
{
    [Parameter]
    public PlainEventExpanded _event{ get; set; }
    [Parameter]
    public EventCallback<(decimal, decimal)> CenterOnEvent { get; set; }
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Only asks the parent to center on the event; unlike the guest panel item, it does not remove
    /// or show any markers.
    /// </summary>
    public async Task IconOrnameClicked()
    {
        await CenterOnEvent.InvokeAsync((_event.Latitude, _event.Longitude));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddAttribute(1, "Style", "height:100%;");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IconOrnameClicked));
        builder.AddAttribute(3, "Class", "hovereffect fles-auto d-flex align-center ml-2");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudPaper>(5);
            item.AddAttribute(6, "Elevation", 0);
            item.AddAttribute(7, "Class", "fles-auto d-flex align-center pt-2 pr-2 pb-2 pl-2");
            item.AddAttribute(8, "Width", "100%");
            item.AddAttribute(9, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudIcon>(10);
                paper.AddAttribute(11, "Class", "mr-2");
                // This is the same reflection lookup as in the guest item, so an unmatched name
                // gives a null icon.
                paper.AddAttribute(12, "Icon", typeof(Icons.Material.Filled).GetField(_event.MarkerIconName)?.GetValue(null) as string);
                paper.CloseComponent();

                paper.OpenComponent<MudText>(13);
                paper.AddAttribute(14, "Style", "height:100%;");
                paper.AddAttribute(15, "ChildContent", (RenderFragment)(text =>
                {
                    // The anchor has no href, so it only provides link styling; the click is
                    // handled by the outer MudItem.
                    text.OpenElement(16, "a");
                    text.AddContent(17, _event.NameTranslation.DutchText);
                    text.CloseElement();
                }));
                paper.CloseComponent();
            }));
            item.CloseComponent();
        }));
        builder.CloseComponent();
        // The space in the selector makes it match hovered descendants of .hovereffect, not the
        // element itself. Sequence 18 follows the closed MudItem, so the style sits next to the
        // card, not inside it.
        builder.AddMarkupContent(18, "<style>\n    .hovereffect :hover {\n        background-color: lightgray;\n    }\n</style>");
    }
}
