/*
 * Renders an AuthorizeView whose only fragment is NotAuthorized, so signed-out users get
 * LoginRedirect and signed-in users see nothing from this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;

// Requires a logged-in user
namespace ZenvaVan.Frontend.Shared.Components
{
    public class RequireLogin : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AuthorizeView>(0);
            // The AuthenticationState context is ignored; the fragment only mounts LoginRedirect.
            builder.AddAttribute(1, "NotAuthorized", new RenderFragment<AuthenticationState>(context => notAuthorized =>
            {
                notAuthorized.OpenComponent<LoginRedirect>(2);
                notAuthorized.CloseComponent();
            }));

            builder.CloseComponent();
        }
    }
}
