/*
 * Renders one clickable list row for an event, showing a Material icon chosen by name and the
 * event's name. Clicking the row sends the event's latitude and longitude to the parent through
 * CenterOnEvent. A style block added after the row shades hovered elements inside it.
 */
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace ZenvaVan.Frontend.Shared.Components;

public class EventDisplay : ComponentBase
{
    [Parameter]
    public PlainEvent? _event { get; set; }
    [Parameter]
    public EventCallback<(decimal latitude, decimal longitude)> CenterOnEvent { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Packs the coordinates into a named tuple at click time, so the parent receives the values of
    /// the current _event.
    /// </summary>
    public async Task IconOrnameClicked()
    {
        await CenterOnEvent.InvokeAsync((latitude: _event.Latitude, longitude: _event.Longitude));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IconOrnameClicked));
        builder.AddComponentParameter(2, "Class", "hovereffect fles-auto d-flex align-center ml-2");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudPaper>(4);
            item.AddComponentParameter(5, "Elevation", 0);
            item.AddComponentParameter(6, "Class", "fles-auto d-flex align-center pt-2 pr-2 pb-2 pl-2");
            item.AddComponentParameter(7, "Width", "100%");
            item.AddComponentParameter(8, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudIcon>(9);
                paper.AddComponentParameter(10, "Class", "mr-2");
                // The icon is looked up by reflection: the code reads a public static field of
                // Icons.Material.Filled whose name equals MarkerIconName. When no field matches,
                // GetField returns null and Icon is set to null. Example: 'Home' reads
                // Icons.Material.Filled.Home.
                paper.AddComponentParameter(11, "Icon", typeof(Icons.Material.Filled).GetField(_event.MarkerIconName)?.GetValue(null) as string);
                paper.CloseComponent();

                paper.OpenComponent<MudText>(12);
                paper.AddComponentParameter(13, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(14, "a");
                    text.AddContent(15, _event.Name);
                    text.CloseElement();
                }));
                paper.CloseComponent();
            }));
            item.CloseComponent();
        }));
        builder.CloseComponent();

        // The selector has a space before :hover, so it matches hovered descendants of the
        // hovereffect row rather than the row itself. The block is emitted on every render of each
        // instance.
        builder.AddMarkupContent(16, "<style>\n    .hovereffect :hover {\n        background-color: lightgray;\n    }\n</style>");
    }
}
