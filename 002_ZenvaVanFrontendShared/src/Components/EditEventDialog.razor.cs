/*
 * Wraps EditEventForm in a dialog, passing the event to edit along with two callbacks. Done closes
 * with Ok(true), and Cancel closes with a cancelled result. The form decides when to call either
 * one, and the MudDialogInstance cascaded from the dialog host does the closing.
 */
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class EditEventDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<EditEventForm>(2);
                // WhenDone is a plain Action, while Close is wrapped in an EventCallback bound to
                // this dialog. Invoking Close therefore also triggers this component's event
                // handling.
                content.AddComponentParameter(3, "WhenDone", new Action(Done));
                content.AddComponentParameter(4, "Event", Event);
                content.AddComponentParameter(5, "Close", EventCallback.Factory.Create(this, new Action(Cancel)));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainEventExpanded Event { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        /// <summary>
        /// Ok(true) lets the opener tell a saved edit apart from a cancelled one.
        /// </summary>
        private void Done()
        {
            MudDialog.Close(DialogResult.Ok(true));
        }
    }
}
