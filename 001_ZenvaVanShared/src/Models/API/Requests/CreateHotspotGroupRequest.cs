/*
 * Request for creating a hotspot group, carrying its name in five language variants, whether it
 * uses the default icon, and an optional marker icon name. The six-argument constructor leaves
 * MarkerIconName null, and the seven-argument one sets it too; neither checks it against
 * UsesDefaultIcon.
 */
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.API.Requests
{
    public class CreateHotspotGroupRequest
    {
        public string NameNL { get; set; }
        public string NameGB { get; set; }
        public string NameDE { get; set; }
        public string NameFR { get; set; }
        public string NameES { get; set; }

        public bool UsesDefaultIcon { get; set; }

        public string? MarkerIconName { get; set; }

        public CreateHotspotGroupRequest(string nameNL, string nameGB, string nameDE, string nameFR, string nameES, bool usesDefaultIcon)
        {
            NameNL = nameNL;
            NameGB = nameGB;
            NameDE = nameDE;
            NameFR = nameFR;
            NameES = nameES;
            UsesDefaultIcon = usesDefaultIcon;
        }

        public CreateHotspotGroupRequest(string nameNL, string nameGB, string nameDE, string nameFR, string nameES, bool usesDefaultIcon, string markerIconName)
        {
            NameNL = nameNL;
            NameGB = nameGB;
            NameDE = nameDE;
            NameFR = nameFR;
            NameES = nameES;
            UsesDefaultIcon = usesDefaultIcon;
            MarkerIconName = markerIconName;
        }

        /// <summary>
        /// Parameterless constructor for deserializers; every property stays at its default.
        /// </summary>
        public CreateHotspotGroupRequest()
        {

        }
    }
}
