/*
 * Shows EditLotForm for a building in a dialog, followed by a divider and a single Cancel button.
 * The form receives the building and a WhenDone action that closes the dialog with Ok(true).
 * Unlike the other edit dialogs, the form gets no Close callback. Instead, this component renders
 * its own Cancel button, which closes the dialog with a cancelled result. Both paths close through
 * the MudDialogInstance cascaded from the dialog host.
 */
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class EditLotDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<EditLotForm>(2);
                // Only WhenDone and Building reach the form, so cancelling is possible solely
                // through the button rendered below it.
                content.AddComponentParameter(3, "WhenDone", new Action(Done));
                content.AddComponentParameter(4, "Building", Building);
                content.CloseComponent();
                content.AddMarkupContent(5, "\n        ");
                content.OpenComponent<MudDivider>(6);
                content.AddComponentParameter(7, "Class", "my-2");
                content.CloseComponent();
                content.AddMarkupContent(8, "\n        ");
                content.OpenComponent<MudGrid>(9);
                // FlexEnd pushes the lone Cancel button to the right edge of the grid, and Spacing
                // 0 removes the gaps between grid items.
                content.AddComponentParameter(10, "Justify", Justify.FlexEnd);
                content.AddComponentParameter(11, "Spacing", 0);
                content.AddAttribute(12, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(13);
                    grid.AddAttribute(14, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(15);
                        item.AddComponentParameter(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Cancel)));
                        item.AddAttribute(17, "ChildContent", (RenderFragment)(label =>
                            label.AddContent(18, _localizer["Cancel"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainMapLocation Building { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        /// <summary>
        /// A true result tells the opener the lot edit completed, as opposed to the cancelled
        /// result from the button.
        /// </summary>
        private void Done()
        {
            MudDialog.Close(DialogResult.Ok(true));
        }
    }
}
