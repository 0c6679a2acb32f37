/*
 * Declares session state queries and actions: admin and demo checks, organisation ID and
 * identifier reads (the identifier from either the JWT or storage), login state, JWT processing
 * with a culture, logout and language handling.
 */
using ZenvaVan.Shared.Models.Mappings;
using System.Globalization;

namespace ZenvaVan.Frontend.Shared.Services.Interfaces
{
    public interface IUserSessionService
    {
        Task<bool> IsAdminAsync();
        Task<bool> IsDemoAsync();

        Task<int> GetOrganisationIDOrThrowExceptionAsync();
        Task<string> GetOrganisationIdentifierFromJWTOrThrowExceptionAsync();
        Task<string> GetOrganisationIdentifierFromStorageOrThrowExceptionAsync();
        Task<bool> IsLoggedInAsync();
        /// <summary>
        /// ParkInfo and DemoParkInfo call this from their catch blocks and then continue their
        /// initialisation.
        /// </summary>
        Task HandleUnauthenticatedRequestAsync();

        Task ProcessJWTAsync(string loginToken, string cultureString);

        Task LogoutAsync();

        Task UpdateLanguageAsync(CultureInfo culture);
        Task SetLanguageInStorage(string cultureString);
        Task<bool> NoOrganisationInfoKnownAsync();
        Task<CultureInfo> GetCurrentLanguageAsync();

        Task<IEnumerable<PlainShortOrganisation>> GetAssignedOrganisationsAsync();
    }
}
