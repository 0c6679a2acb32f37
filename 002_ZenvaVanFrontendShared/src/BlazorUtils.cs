/*
 * Centralises MudBlazor colour settings and reads authentication claims for the shared frontend.
 * The hex constants feed both the light and dark palettes of one theme and the Color-to-hex
 * mapping, so a colour is changed in one place. The claim helpers each take an optional
 * AuthenticationState and either return a default or throw when the claim they need is absent.
 * Logging out removes the stored access token, queries the authentication provider again and then
 * navigates to the unauthorized URL.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor;
using MudBlazor.Utilities;
using Newtonsoft.Json;
using ZalneVio.Shared.Extensions;
using System.Security.Claims;

namespace ZenvaVan.Frontend.Shared
{
    public static class BlazorUtils
    {
        /// <summary>
        /// These constants are shared by the theme palettes and ToHex, so editing one changes both
        /// the theme and any hex looked up from it.
        /// </summary>
        private const string PRIMARY_COLOR_HEX = "#4578de";
        private const string PRIMARY_DARKEN_HEX = "#7aadcc";
        private const string PRIMARY_LIGHTEN_HEX = "#b8dcf2";
        private const string SECONDARY_COLOR_HEX = "#448C9D";
        private const string TERTIARY_COLOR_HEX = "#D5BFFF";
        private const string INFO_COLOR_HEX = "#03A9F4";
        private const string SUCCESS_COLOR_HEX = "#4CAF50";
        private const string WARNING_COLOR_HEX = "#FF9800";
        private const string ERROR_COLOR_HEX = "#F44336";
        private const string APPBAR_BACKGROUND_COLOR_HEX = "#448C9D";
        private const string DARK_COLOR_HEX = "#9E9E9E";
        private const string BACKGROUND_COLOR_HEX = "#f5f5f9";

        /// <summary>
        /// These fields are public and not readonly, so an assignment anywhere changes them for
        /// every later reader in the process.
        /// </summary>
        public static Color CarColor = Color.Primary;
        public static Color FootColor = Color.Warning;
        public static MudColor AlreadyTraveledColor = new MudColor("#d3d3d3");
        public static MudColor CarOptionColor = new MudColor("#21a9fc");
        public static MudColor FootOptionColor = new MudColor("#F09000");

        /// <summary>
        /// The light and dark palettes use the same values except for the text colours, which are
        /// white in the dark palette.
        /// </summary>
        public static readonly MudTheme MyCustomTheme = new()
        {
            PaletteLight = new PaletteLight()
            {
                Primary = new MudColor(PRIMARY_COLOR_HEX),
                PrimaryDarken = PRIMARY_DARKEN_HEX,
                PrimaryLighten = PRIMARY_LIGHTEN_HEX,
                Secondary = new MudColor(SECONDARY_COLOR_HEX),
                SecondaryDarken = new string("#0d3066"),
                SecondaryLighten = new string("#5885cc"),
                TextPrimary = new("#061521"),
                PrimaryContrastText = new("#fff"),
                TextSecondary = new("#757575"),
                Tertiary = new(TERTIARY_COLOR_HEX),
                TertiaryDarken = new string("#E1D9D1"),
                TertiaryLighten = new string("#ffffff"),
                Info = new MudColor(INFO_COLOR_HEX),
                Success = new MudColor(SUCCESS_COLOR_HEX),
                Warning = new MudColor(WARNING_COLOR_HEX),
                Error = new MudColor(ERROR_COLOR_HEX),
                AppbarBackground = new MudColor(APPBAR_BACKGROUND_COLOR_HEX),
                Dark = new MudColor(DARK_COLOR_HEX),
                Background = new MudColor(BACKGROUND_COLOR_HEX)
            },
            PaletteDark = new PaletteDark()
            {
                Primary = new MudColor(PRIMARY_COLOR_HEX),
                PrimaryDarken = PRIMARY_DARKEN_HEX,
                PrimaryLighten = PRIMARY_LIGHTEN_HEX,
                Secondary = new MudColor(SECONDARY_COLOR_HEX),
                SecondaryDarken = new string("#0d3066"),
                SecondaryLighten = new string("#5885cc"),
                TextPrimary = new("#fff"),
                PrimaryContrastText = new("#fff"),
                TextSecondary = new("#fff"),
                Tertiary = new(TERTIARY_COLOR_HEX),
                TertiaryDarken = new string("#E1D9D1"),
                TertiaryLighten = new string("#ffffff"),
                Info = new MudColor(INFO_COLOR_HEX),
                Success = new MudColor(SUCCESS_COLOR_HEX),
                Warning = new MudColor(WARNING_COLOR_HEX),
                Error = new MudColor(ERROR_COLOR_HEX),
                AppbarBackground = new MudColor(APPBAR_BACKGROUND_COLOR_HEX),
                Dark = new MudColor(DARK_COLOR_HEX),
                Background = new MudColor(BACKGROUND_COLOR_HEX)
            }

        };



        /// <summary>
        /// Only eight enum members are mapped, and each returns the same constant the theme uses.
        /// For example, CarColor (Color.Primary) gives PRIMARY_COLOR_HEX. Any other member, such as
        /// Color.Default, throws.
        /// </summary>
        public static string ToHex(this Color color) => color switch
        {
            Color.Primary => PRIMARY_COLOR_HEX,
            Color.Secondary => SECONDARY_COLOR_HEX,
            Color.Tertiary => TERTIARY_COLOR_HEX,
            Color.Info => INFO_COLOR_HEX,
            Color.Success => SUCCESS_COLOR_HEX,
            Color.Warning => WARNING_COLOR_HEX,
            Color.Error => ERROR_COLOR_HEX,
            Color.Dark => DARK_COLOR_HEX,
            _ => throw new Exception()
        };

        /// <summary>
        /// Returns false rather than throwing when the state, the user or the Roles claim is
        /// missing.
        /// </summary>
        public static bool IsAdmin(AuthenticationState? authState)
        {
            if (authState == null || authState.User == null)
            {
                return false;
            }
            if (!authState.User.HasClaim(x => x.Type == "Roles"))
            {
                return false;
            }
            // Only the first Roles claim is read, even if several are present.
            var roleClaim = authState.User.Claims.Where(x => x.Type == "Roles").FirstOrDefault();
            if (roleClaim == null)
            {
                return false;
            }
            // The claim value must be a JSON array of strings. A value that is not valid JSON is
            // not caught here, so the deserializer's exception reaches the caller.
            var roles = JsonConvert.DeserializeObject<List<string>>(roleClaim.Value);
            if (roles == null)
            {
                return false;
            }
            // The match is exact and case-sensitive: ["User","Admin"] gives true, but ["admin"]
            // gives false.
            return roles.Contains("Admin");
        }

        /// <summary>
        /// Unlike IsAdmin, this throws when the IsDemo claim is absent instead of returning false.
        /// </summary>
        public static bool IsDemo(AuthenticationState? authState)
        {
            if (authState == null || authState.User == null || !authState.User.Claims.Any(c => c.Type == "IsDemo"))
            {
                throw new Exception();
            }

            return authState.User.Claims.GetClaim<bool>("IsDemo");
        }

        /// <summary>
        /// There is no check for the claim's presence before GetClaim, so a missing identifier is
        /// only caught by the null check below.
        /// </summary>
        public static string GetOrganisationIdentifier(AuthenticationState? authState)
        {
            if (authState == null || authState.User == null )
            {
                throw new Exception();
            }

            var organisationIdentifier = authState.User.Claims.GetClaim<string>("OrganisationIdentifier");
            if (organisationIdentifier == null)
            {
                throw new Exception();
            }
            return organisationIdentifier;
        }

        /// <summary>
        /// The claim's presence is checked first, so GetClaim&lt;int&gt; runs only when an
        /// OrganisationID claim exists.
        /// </summary>
        public static int GetOrganisationId(AuthenticationState? authState)
        {
            if (authState == null || authState.User == null || !authState.User.Claims.Any(c => c.Type == "OrganisationID"))
            {
                throw new Exception();
            }

            return authState.User.Claims.GetClaim<int>("OrganisationID");
        }

        public static async Task LogOutAsync(ILocalStorageService Storage, AuthenticationStateProvider authProvider, Microsoft.AspNetCore.Components.NavigationManager Navigation)
        {
            // The token is removed before the provider is queried, and the provider's returned
            // state is discarded.
            await Storage.RemoveItemAsync("access_token");
            await authProvider.GetAuthenticationStateAsync();
            // forceLoad false navigates inside the running app without a full page reload, and
            // replace false adds a history entry.
            Navigation.NavigateTo(ZenvaVan.Shared.ApiSharedConstants.GetHardcodedUnauthorizedUrl(), forceLoad: false, replace: false);
        }

        public static async Task HandleUnauthorizedRequestAsync(ILocalStorageService Storage, AuthenticationStateProvider authProvider, Microsoft.AspNetCore.Components.NavigationManager navigationManager)
        {
            await LogOutAsync(Storage, authProvider, navigationManager);
            // LogOutAsync has already navigated to this same URL, so this is a second navigation
            // to it.
            navigationManager.NavigateTo(ZenvaVan.Shared.ApiSharedConstants.GetHardcodedUnauthorizedUrl(), forceLoad: false, replace: false);
        }
    }
}
