/*
 * Two event views share the same interfaces. PlainEvent holds one plain Name. PlainEventExpanded
 * holds translations, which are resolved in the culture in force at call time. GetName gives the
 * display text, GetSearchableName gives the text to match on, and ToString joins the display name
 * with the marker location in brackets.
 */
using System.Globalization;
using AutoMapper;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.Mappings
{
    public partial class PlainEvent : IPlainEvent, IPlainLocationSelectable
    {
        public string Name { get; set; }
        public string ExternalSiteButtonText { get; set; }
        public string ExternalSiteButtonLink { get; set; }
        public PlainEvent()
        {

        }
        public string GetName()
        {
            // A null Name shows as empty. GetSearchableName below returns null as it is, so search
            // code must handle null.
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
    public partial class PlainEventExpanded : IPlainEvent, IPlainLocationSelectable
    {
        public PlainTranslation? NameTranslation { get; set; }
        public PlainTranslation? DescriptionTranslation { get; set; }
        public virtual Translation ExternalSiteButtonText { get; set; }
        public virtual Translation ExternalSiteButtonLink { get; set; }
        public PlainEventExpanded() { }
        public string GetName()
        {
            // The default thread culture is used when it is set, otherwise the current thread's
            // culture. The EventTranslation constant is added after the name in parentheses.
            return NameTranslation.Translate(CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.CurrentCulture) + " (" + ApiSharedConstants.EventTranslation + ")";
        }
        public string GetSearchableName()
        {
            // Uses the same culture choice but adds no suffix, so search matches the bare
            // translated name.
            return NameTranslation.Translate(CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.CurrentCulture);
        }
        public override string ToString()
        {
            return $"{GetName()} [{GetMarkerLocation()}]";
        }
    }
}
