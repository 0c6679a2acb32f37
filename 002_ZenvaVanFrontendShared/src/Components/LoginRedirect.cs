/*
 * When initialized, sends the browser to the login route with no forced reload and no history
 * replacement. AllowAnonymous lets it render for signed-out users.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;


namespace ZenvaVan.Frontend.Shared.Components
{
    [AllowAnonymous]
    public class LoginRedirect : ComponentBase
    {
        [Inject]
        private NavigationManager? _navigationManager { get; set; }

        protected override void OnInitialized()
        {
            _navigationManager?.NavigateTo($"/authentication/login", false, false);
        }
    }
}
