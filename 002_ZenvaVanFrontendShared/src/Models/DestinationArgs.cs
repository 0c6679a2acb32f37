/*
 * Carries a selected location together with a flag telling the receiver whether to refocus on it
 * when possible.
 */
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Frontend.Shared.Models
{
    public class DestinationArgs
    {
        public IPlainLocationSelectable Location { get; set; }
        public bool ShouldRefocusIfPossible { get; set; }
        public DestinationArgs() { }

        public DestinationArgs(IPlainLocationSelectable location, bool shouldRefocusIfPossible)
        {
            Location = location;
            ShouldRefocusIfPossible = shouldRefocusIfPossible;
        }
    }
}
