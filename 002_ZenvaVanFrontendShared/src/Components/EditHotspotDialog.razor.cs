/*
 * Hosts EditHotspotForm inside a dialog and passes it the hotspot along with two callbacks. Done
 * closes with Ok(true), and Cancel closes with a cancelled result. The form chooses when to call
 * each one, and closing goes through the MudDialogInstance cascaded from the dialog host.
 */
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class EditHotspotDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<EditHotspotForm>(2);
                // WhenDone goes over as a bare Action, and Close as an EventCallback with this
                // dialog as receiver. Invoking Close therefore runs through this component's event
                // handling.
                content.AddComponentParameter(3, "WhenDone", new Action(Done));
                content.AddComponentParameter(4, "Hotspot", Hotspot);
                content.AddComponentParameter(5, "Close", EventCallback.Factory.Create(this, new Action(Cancel)));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainHotspotExpanded Hotspot { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        /// <summary>
        /// Ok(true) signals the opener that the form finished rather than being cancelled.
        /// </summary>
        private void Done()
        {
            MudDialog.Close(DialogResult.Ok(true));
        }
    }
}
