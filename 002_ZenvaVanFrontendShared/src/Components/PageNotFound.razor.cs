/*
 * Renders only a LoginRedirect component with no parameters, so everything shown or done comes
 * from that component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class PageNotFound : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<LoginRedirect>(0);
            builder.CloseComponent();
        }
    }
}
