using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.API.Requests;
using Microsoft.AspNetCore.Components;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class EditHotspotForm : ComponentBase
    {
        /// <summary>
        /// Starts as an empty instance so the form never holds null before a hotspot is assigned.
        /// </summary>
        private PlainHotspotExpanded _hotspot { get; set; } = new();

        private UpdateHotspotRequest _model = new();
        private string _errorMessage = string.Empty;

        /// <summary>
        /// Set by the parent component; stays empty unless the parent passes an icon.
        /// </summary>
        [Parameter]
        public string MarkerIcon { get; set; } = string.Empty;

    }
}
