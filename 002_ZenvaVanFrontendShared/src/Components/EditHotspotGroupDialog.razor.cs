/*
 * Puts EditHotspotGroupForm in a dialog and hands it the hotspot group with two callbacks. Done
 * closes the dialog with Ok(true), and Cancel closes it with a cancelled result. The form decides
 * which to call, and the MudDialogInstance cascaded from the host performs the close.
 */
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class EditHotspotGroupDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<EditHotspotGroupForm>(2);
                // WhenDone is handed over as a bare Action, while Close is an EventCallback bound
                // to this component. Invoking Close therefore also passes through this dialog's
                // event handling.
                content.AddComponentParameter(3, "WhenDone", new Action(Done));
                content.AddComponentParameter(4, "HotspotGroup", HotspotGroup);
                content.AddComponentParameter(5, "Close", EventCallback.Factory.Create(this, new Action(Cancel)));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainHotspotGroupExpanded HotspotGroup { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        /// <summary>
        /// A true result tells the opener the group was saved, so it can reload, rather than the
        /// dialog being dismissed.
        /// </summary>
        private void Done()
        {
            MudDialog.Close(DialogResult.Ok(true));
        }
    }
}
