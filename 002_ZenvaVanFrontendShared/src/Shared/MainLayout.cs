/*
 * Wraps the routed page Body in a MudLayout by building the render tree by hand, passing Body as
 * the MudLayout's ChildContent fragment.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Shared;

public class MainLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudLayout>(0);
        builder.AddAttribute(1, nameof(MudLayout.ChildContent), (RenderFragment)(childBuilder => childBuilder.AddContent(2, Body)));
        builder.CloseComponent();
    }
}
