/*
 * Wraps DeleteCountryRoadForm in a MudDialog, passing it the road and a completion callback, and
 * adds a divider and a right-aligned cancel button below it. The form does the deletion work. The
 * dialog only turns outcomes into results: when the form invokes WhenDone the dialog closes with
 * Ok(true), and the cancel button closes it with a cancel result.
 */
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DeleteCountryRoadDialog: ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<DeleteCountryRoadForm>(2);
                // The cast turns the method group into the Action delegate the attribute expects;
                // the form receives Done and decides when to call it.
                content.AddAttribute(3, "WhenDone", (Action)Done);
                content.AddAttribute(4, "CountryRoad", CountryRoad);
                content.CloseComponent();

                content.OpenComponent<MudDivider>(6);
                content.AddAttribute(7, "Class", "my-2");
                content.CloseComponent();

                content.OpenComponent<MudGrid>(9);
                // FlexEnd pushes the single cancel button to the right edge of the grid.
                content.AddAttribute(10, "Justify", Justify.FlexEnd);
                content.AddAttribute(11, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(12);
                    grid.AddAttribute(13, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(14);
                        item.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                        item.AddAttribute(16, "ChildContent", (RenderFragment)(label => label.AddContent(17, _localizer["Cancel"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainCountryRoad CountryRoad { get; set; } = default!;

        /// <summary>
        /// Cascaded by MudBlazor when the dialog is shown through its dialog service; without it,
        /// Cancel and Done would throw.
        /// </summary>
        [CascadingParameter] private MudDialogInstance MudDialog { get; set; } = default!;

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        /// <summary>
        /// Ok(true) tells the opener that the form finished, as opposed to the Cancel() result from
        /// the button.
        /// </summary>
        private void Done()
        {
            MudDialog.Close(DialogResult.Ok(true));
        }
    }
}
