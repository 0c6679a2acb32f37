/*
 * Derives the cache key names for an organisation's map info. It builds one key each for the
 * organisation's ID alone, its identifier alone, and both together, and formats each key through
 * GetMapInfoCacheKeyName.
 */
using ZalneVio.Backend.Shared.Models;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared
{
    public static class Cacher
    {
        public static IEnumerable<string> GetAllPossibleMapInfoCacheKeyNames(Organisation org)
        {
            return new List<IdAndIdentifier>()
            {
                new IdAndIdentifier(org.OrganisationID),
                new IdAndIdentifier(org.Identifier),
                new IdAndIdentifier(org.OrganisationID, org.Identifier)
            }.Select(o => GetMapInfoCacheKeyName(o));
        }

        /// <summary>
        /// The text after the prefix comes from IdAndIdentifier's string form.
        /// </summary>
        public static string GetMapInfoCacheKeyName(IdAndIdentifier orgInfo)
        {
            return $"GetMapInfo_{orgInfo}";
        }
    }
}
