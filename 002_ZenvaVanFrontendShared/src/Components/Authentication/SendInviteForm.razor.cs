/*
 * Renders one static level-three heading as markup; it takes no parameters, injects no services
 * and keeps no state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ZenvaVan.Frontend.Shared.Components.Authentication
{
    public class SendInviteForm : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>Component1</h3>");
        }
    }
}
