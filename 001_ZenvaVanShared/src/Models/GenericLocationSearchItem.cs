/*
 * Wraps one name and one point as a selectable location: the point is the marker, the border is
 * the small box MakeSmallBoxAroundPoint builds around it, and the text form is the name followed
 * by the marker.
 */
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Shared.Models
{
    public class GenericLocationSearchItem : IPlainLocationSelectable
    {
        private readonly string _orgName;
        private readonly PlainDbCoords _coords;
        public GenericLocationSearchItem(string orgName, PlainDbCoords coords)
        {
            _orgName = orgName;
            _coords = coords;
        }

        public IEnumerable<PlainDbCoords> GetBorder()
        {
            return _coords.MakeSmallBoxAroundPoint();
        }

        /// <summary>
        /// The ID is a fixed string, so every instance has the same ID, and the interface's
        /// ID-based Equals reports any two of them as equal.
        /// </summary>
        public string GetID()
        {
            return "genericlocation";
        }

        public PlainDbCoords GetMarkerLocation()
        {
            return _coords;
        }

        public string GetName()
        {
            return _orgName;
        }

        public string GetSearchableName()
        {
            return string.Empty;
        }

        public override string ToString()
        {
            return $"{GetName()} [{GetMarkerLocation()}]";
        }
    }
}
