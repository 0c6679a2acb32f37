/*
 * Sets what a selectable map location must supply: an ID, a name, a searchable name, a marker
 * point and a border. Default members compare two locations by ID alone and print the ID followed
 * by the marker.
 */
namespace ZenvaVan.Shared.Models.Mappings
{
    public interface IPlainLocationSelectable
    {
        string GetID();
        string GetName();
        string GetSearchableName();
        PlainDbCoords GetMarkerLocation();
        IEnumerable<PlainDbCoords> GetBorder();

        public bool Equals(IPlainLocationSelectable other)
        {
            if(other == null)
            {
                return false;
            }
            return GetID() == other.GetID();
        }

        public string ToString()
        {
            return $"{GetID()} [{GetMarkerLocation()}]";
        }
    }
}
