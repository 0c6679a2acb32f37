/*
 * Renders one clickable hotspot row, showing its marker image and name, and reports visibility and
 * centering requests to the parent through two callbacks. Visibility is kept in a backing
 * property. Assigning the public property stores the value and raises DisableHotspotEvent with the
 * hotspot ID, so initialization and clicks reach the parent the same way. Clicking the row first
 * makes a hidden hotspot visible, then asks the parent to center the map on its coordinates.
 */
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System;
using System.Threading.Tasks;

namespace ZenvaVan.Frontend.Shared.Components
{   
    public class HotspotCheckbox : ComponentBase
    {
        [Parameter]
        public PlainHotspot _hotspot { get; set; } = null!;

        [Parameter]
        public EventCallback<(int hotspotID, bool newState)> DisableHotspotEvent { get; set; }

        [Parameter]
        public EventCallback<(decimal lat, decimal lon)> CenterOnHotspot { get; set; }

        private bool _isVisibleOnTheMap { get; set; }
        /// <summary>
        /// Every assignment stores the value and starts the parent notification through AndForget
        /// instead of awaiting it, even when the value repeats the current one, so the setter
        /// returns before the parent has handled the event.
        /// </summary>
        public bool isVisibleOnTheMap { 
            get { return _isVisibleOnTheMap; }
            set { _isVisibleOnTheMap = value; DisableHotspot(value).AndForget(); } 
        }
        public async Task DisableHotspot(bool newState)
        {
            await DisableHotspotEvent.InvokeAsync((_hotspot.HotspotID, newState));
        }



        protected override async Task OnInitializedAsync()
        {
            // Assigning through the property rather than the backing field means the parent learns
            // the hotspot's starting visibility as soon as the component initializes.
            isVisibleOnTheMap = _hotspot.DefaultVisible;
            await base.OnInitializedAsync();
        }

        public async Task IconOrnameClicked()
        {
            // Only a hidden hotspot is switched on here; a hotspot that is already visible is
            // centered on without its state changing.
            if (!_isVisibleOnTheMap)
            {
                await DisableHotspotEvent.InvokeAsync((_hotspot.HotspotID, true));
                isVisibleOnTheMap = true;
            }
            
            // Centering is requested in both cases, after any visibility change has been reported.
            await CenterOnHotspot.InvokeAsync((_hotspot.Latitude, _hotspot.Longitude));
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IconOrnameClicked));
            builder.AddComponentParameter(2, "Class", "hovereffect fles-auto d-flex align-center ml-2");
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudPaper>(4);
                itemBuilder.AddComponentParameter(5, "Elevation", 0);
                itemBuilder.AddComponentParameter(6, "Class", "fles-auto d-flex align-center pt-2 pr-2 pb-2 pl-2");
                itemBuilder.AddComponentParameter(7, "Width", "100%");
                itemBuilder.AddComponentParameter(8, "ChildContent", (RenderFragment)(paperBuilder =>
                {
                    paperBuilder.OpenComponent<MudImage>(9);
                    paperBuilder.AddComponentParameter(10, "Class", "mr-2");
                    // The icon file is chosen by the hotspot's marker name, so a MarkerIconName of
                    // "red" gives leaflet/images/marker-icon-red.svg.
                    paperBuilder.AddComponentParameter(11, "Src", "leaflet/images/marker-icon-" + _hotspot.MarkerIconName + ".svg");
                    paperBuilder.AddComponentParameter(12, "Height", (int?)30);
                    paperBuilder.AddComponentParameter(13, "Width", (int?)30);
                    paperBuilder.CloseComponent();
                    paperBuilder.AddMarkupContent(14, "\n             ");
                    paperBuilder.OpenComponent<MudText>(15);
                    paperBuilder.AddComponentParameter(16, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.OpenElement(17, "a");
                        textBuilder.AddContent(18, _hotspot.Name);
                        textBuilder.CloseElement();
                    }));
                    paperBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(19, "\n\n");
            // The inline style greys the background of any hovered element inside a .hovereffect
            // container, which is the class given to the row's MudItem above.
            builder.AddMarkupContent(20, "<style>\n    .hovereffect :hover {\n        background-color: lightgray;\n    }\n</style>");
        }
    }
}
