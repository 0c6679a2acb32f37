/*
 * Asks the user to confirm cancelling a pending new-lot request, naming the lot in a localized
 * question with two buttons below it. "IAmNotSure" runs Cancel, which closes the dialog with a
 * cancelled result. "IAmSure" runs DeleteNewLotAsync, which calls the flux service and closes with
 * Ok(true) only after that call returns. The opener must set NewLot before the first render,
 * because the text and the delete call both read it. The dialog closes itself through the
 * MudDialogInstance cascaded from the dialog host.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Exceptions;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DeleteNewLotRequestDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per position so Blazor can match elements between
            // renders. When editing the tree, give new nodes their own constants instead of
            // reusing or shifting these.
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(2);
                content.AddComponentParameter(3, "Typo", Typo.body1);
                content.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(5, _localizer["CancelNewLot?"].Value.Replace("%lotname%", NewLot.Name))));
                content.CloseComponent();
                content.AddMarkupContent(6, "\n        ");
                content.OpenComponent<MudGrid>(7);
                content.AddComponentParameter(8, "Justify", Justify.SpaceBetween);
                content.AddComponentParameter(9, "Spacing", 0);
                content.AddAttribute(10, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(11);
                    grid.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(13);
                        item.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Cancel)));
                        item.AddAttribute(15, "ChildContent", (RenderFragment)(label =>
                            label.AddContent(16, _localizer["IAmNotSure"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                    grid.AddMarkupContent(17, "\n            ");
                    grid.OpenComponent<MudItem>(18);
                    grid.AddAttribute(19, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(20);
                        // Because this component is the receiver, it re-renders once the awaited
                        // delete finishes, whichever branch ran.
                        item.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(DeleteNewLotAsync)));
                        item.AddComponentParameter(22, "Color", Color.Error);
                        item.AddAttribute(23, "ChildContent", (RenderFragment)(label =>
                            label.AddContent(24, _localizer["IAmSure"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainNewLot NewLot { get; set; }

        [Parameter]
        public bool CollapseExpanded { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        [Inject]
        public IFluxService fluxService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        [Inject]
        public IUserSessionService sessionService { get; set; }

        /// <summary>
        /// Only success closes the dialog, with Ok(true), so the opener can tell a removal from a
        /// cancel. Both failure branches leave the dialog open for a retry or a cancel.
        /// </summary>
        private async Task DeleteNewLotAsync()
        {
            try
            {
                await fluxService.DeleteNewLotRequestAsync(NewLot.NewLotID);
                toastService.Add(_localizer["DeleteSuccess"], Severity.Success);
                MudDialog.Close(DialogResult.Ok(true));
            }
            catch (UnauthorizedRequestException)
            {
                // An unauthorized response goes to the session service. No toast is shown.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch
            {
                // Any other exception ends here with a generic failure message, and its details
                // are dropped.
                toastService.Add(_localizer["DeleteFailed"], Severity.Error);
            }
        }
    }
}
