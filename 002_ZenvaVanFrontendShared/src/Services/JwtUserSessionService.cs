/*
 * Manages the browser-side session. The access token and chosen culture are kept in local storage
 * under fixed keys, while identity facts are read from the current state of the
 * AuthenticationStateProvider through BlazorUtils helpers and claim lookup. These facts include
 * the admin and demo flags, the organisation ID and identifier, and the assigned organisations.
 * ProcessJWTAsync stores the token and culture after login and then asks the provider for state.
 * Changing the language rewrites the culture key and forces a full reload of the current page.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Exceptions;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System.Globalization;
using ZalneVio.Shared.Extensions;
using ZenvaVan.Shared;


namespace ZenvaVan.Frontend.Shared.Services
{
    public class JwtUserSessionService : IUserSessionService
    {

        private readonly AuthenticationStateProvider authProvider;
        private readonly NavigationManager Navigation;
        private readonly Blazored.LocalStorage.ILocalStorageService Storage;



        public JwtUserSessionService(AuthenticationStateProvider authProvider, NavigationManager navigation, Blazored.LocalStorage.ILocalStorageService storage)
        {
            this.authProvider = authProvider;
            this.Navigation = navigation;
            this.Storage = storage;
        }

        public async Task LogoutAsync()
        {
            await BlazorUtils.LogOutAsync(Storage, authProvider, Navigation);
        }

        /// <summary>
        /// Returns false as soon as either source yields an organisation: first the ID from the
        /// authentication state, then the identifier held in storage. It returns true only when
        /// both calls throw, and an exception of any type counts as "not known".
        /// </summary>
        public async Task<bool> NoOrganisationInfoKnownAsync()
        {
            try
            {
                await GetOrganisationIDOrThrowExceptionAsync();
                return false;
            }
            catch(Exception)
            {
                try
                {
                    await GetOrganisationIdentifierFromStorageOrThrowExceptionAsync();
                    return false;
                }
                catch (Exception)
                {
                    return true;
                }

            }
        }

        /// <summary>
        /// Throws when the OrgIdentifier key is absent and also when it holds null or an empty
        /// string, so any value returned is non-empty.
        /// </summary>
        public async Task<string> GetOrganisationIdentifierFromStorageOrThrowExceptionAsync()
        {
            if (!await Storage.ContainKeyAsync("OrgIdentifier"))
            {
                throw new Exception();
            }
            var identifier = await Storage.GetItemAsStringAsync("OrgIdentifier");
            if (string.IsNullOrEmpty(identifier))
            {
                throw new Exception();
            }
            return identifier;
        }

        public async Task<string> GetOrganisationIdentifierFromJWTOrThrowExceptionAsync()
        {
            return BlazorUtils.GetOrganisationIdentifier(await authProvider.GetAuthenticationStateAsync());
        }

        public async Task<bool> IsAdminAsync()
        {
            return BlazorUtils.IsAdmin(await authProvider.GetAuthenticationStateAsync());
        }

        public async Task<bool> IsDemoAsync()
        {
            return BlazorUtils.IsDemo(await authProvider.GetAuthenticationStateAsync());
        }

        public async Task HandleUnauthenticatedRequestAsync()
        {
            await BlazorUtils.HandleUnauthorizedRequestAsync(Storage, authProvider, Navigation);

        }

        public async Task<bool> IsLoggedInAsync()
        {
            var authState = await authProvider.GetAuthenticationStateAsync();
            // Each link in the chain is null-checked, so a missing state, user or identity gives
            // false rather than throwing.
            return authState != null
                && authState.User != null
                && authState.User.Identity != null
                && authState.User.Identity.IsAuthenticated;
        }

        public async Task<int> GetOrganisationIDOrThrowExceptionAsync()
        {
            return BlazorUtils.GetOrganisationId(await authProvider.GetAuthenticationStateAsync());
        }

        /// <summary>
        /// The token is written before GetAuthenticationStateAsync is called, so a provider that
        /// reads access_token from storage sees the new token. The returned state itself is
        /// discarded.
        /// </summary>
        public async Task ProcessJWTAsync(string token, string cultureString)
        {

            // Store the token in Browser Storage
            await Storage.SetItemAsStringAsync("access_token", token);

            await SetLanguageInStorage(cultureString);

            await authProvider.GetAuthenticationStateAsync();

        }

        /// <summary>
        /// A stored name that is not a valid culture makes the CultureInfo constructor throw
        /// CultureNotFoundException. When no key is stored, the shared default culture is returned.
        /// </summary>
        public async Task<CultureInfo> GetCurrentLanguageAsync()
        {
            // Get Selected Language from Browser Storage
            if (await Storage.ContainKeyAsync("BlazorCulture"))
            {
                return new CultureInfo(await Storage.GetItemAsStringAsync("BlazorCulture"));
            }
            else
            {
                return ApiSharedConstants.DefaultCulture;
            }
        }

        /// <summary>
        /// If the stored name already equals info.Name, the method returns without writing anything
        /// or reloading. Otherwise it stores the new name and calls NavigateTo with forceLoad set
        /// to true, which fully reloads the current URI.
        /// </summary>
        public async Task UpdateLanguageAsync(CultureInfo info)
        {
            if (await Storage.ContainKeyAsync("BlazorCulture"))
            {
                var current = await Storage.GetItemAsStringAsync("BlazorCulture");
                if (current == info.Name)
                {
                    return;
                }
            }

            await SetLanguageInStorage(info.Name);
            Navigation.NavigateTo(Navigation.Uri, true);
        }


        /// <summary>
        /// Writes the name under the same BlazorCulture key that GetCurrentLanguageAsync reads, and
        /// echoes it to the browser console.
        /// </summary>
        public async Task SetLanguageInStorage(string cultureName)
        {
            Console.WriteLine("Setting language to " + cultureName);
            // Save that to Browser Storage
            await Storage.SetItemAsStringAsync("BlazorCulture", cultureName);

        }

        /// <summary>
        /// Deserializes the AssignedOrganisations claim into a collection through GetClaim. A
        /// missing state or user, or a null claim result, throws a plain Exception instead of
        /// returning an empty sequence.
        /// </summary>
        public async Task<IEnumerable<PlainShortOrganisation>> GetAssignedOrganisationsAsync()
        {
            var state = await authProvider.GetAuthenticationStateAsync();
            if (state == null || state.User == null)
            {
                throw new Exception();
            }
            var result = state.User.Claims.GetClaim<IEnumerable<PlainShortOrganisation>>("AssignedOrganisations");
            if (result == null)
            {
                throw new Exception();
            }
            return result;
        }
    }
}
