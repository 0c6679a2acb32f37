/*
 * Two hotspot views share the same interfaces. PlainHotspot holds plain strings, and its Name is
 * ignored by the mapping, so it must be set after mapping. PlainHotspotExpanded resolves its
 * translations in the culture in force at call time. ToString joins the display name with the
 * marker location.
 */
using System.Globalization;
using AutoMapper;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.Mappings
{
    public partial class PlainHotspot : IPlainHotspot, IPlainLocationSelectable
    {
        public string Name { get; set; }
        public string PrimaryLanguageName { get; set; }
        public string ExternalSiteButtonText { get; set; }
        public string ExternalSiteButtonLink { get; set; }
        public PlainHotspot() { }
        public string GetName()
        {
            // A null Name shows as empty, while GetSearchableName below returns null unchanged.
            return Name ?? "";
        }
        public string GetSearchableName()
        {
            return Name;
        }
        public override string ToString()
        {
            return $"{GetName()} [{GetMarkerLocation()}]";
        }
    }
    public partial class PlainHotspotExpanded : IPlainHotspot, IPlainLocationSelectable
    {
        public PlainTranslation? NameTranslation { get; set; }
        public PlainTranslation? DescriptionTranslation { get; set; }
        public virtual Translation ExternalSiteButtonText { get; set; }
        public virtual Translation ExternalSiteButtonLink { get; set; }
        public PlainHotspotExpanded() { }
        public string GetName()
        {
            // The default thread culture is used when it is set, otherwise the current culture.
            // The HotspotTranslation constant is then added in parentheses.
            return NameTranslation.Translate(CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.CurrentCulture) + " (" + ApiSharedConstants.HotspotTranslation + ")";
        }
        public string GetSearchableName()
        {
            // Same culture choice with no suffix, so search sees only the translated name.
            return NameTranslation.Translate(CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.CurrentCulture);
        }
        public override string ToString()
        {
            return $"{GetName()} [{GetMarkerLocation()}]";
        }
    }
}
