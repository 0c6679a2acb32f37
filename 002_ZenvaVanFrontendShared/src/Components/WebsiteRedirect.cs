/*
 * When initialized, navigates to a fixed external address. That address lies outside the app's
 * base URI, so Blazor loads it as a full page instead of routing internally.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;


namespace ZenvaVan.Frontend.Shared.Components
{
    [AllowAnonymous]
    public class WebsiteRedirect : ComponentBase
    {
        [Inject]
        private NavigationManager? _navigationManager { get; set; }

        protected override void OnInitialized()
        {
            _navigationManager?.NavigateTo("https://vendor.example/kavelroute", false, false);
        }
    }
}
