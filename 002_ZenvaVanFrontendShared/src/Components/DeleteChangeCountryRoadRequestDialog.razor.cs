/*
 * Shows a confirmation dialog for withdrawing a pending change request on a country road. The
 * render tree is built by hand: a MudDialog whose content holds a localized prompt and a two-item
 * grid with a cancel button and a red confirm button. Confirming sends the request's ID to the
 * flux service, shows a success toast and closes the dialog with Ok(true). Cancelling closes it
 * with a cancel result, so whoever opened the dialog can tell the two outcomes apart. The
 * ChangeCountryRoad parameter and MudBlazor's cascaded dialog instance must be in place before
 * either button is clicked.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System;
using System.Threading.Tasks;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DeleteChangeCountryRoadRequestDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per call site so Blazor's diff can match frames between
            // renders. Keep them literal and unique within each fragment; gaps such as 6 and 16 do
            // no harm.
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(2);
                content.AddAttribute(3, "Typo", Typo.body1);
                content.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, _localizer["CancelEdit"].Value)));
                content.CloseComponent();

                content.OpenComponent<MudGrid>(7);
                content.AddAttribute(8, "Justify", Justify.SpaceBetween);
                content.AddAttribute(9, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(10);
                    grid.AddAttribute(11, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(12);
                        // Giving this as the receiver makes the component re-render once the
                        // handler has finished.
                        item.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                        item.AddAttribute(14, "ChildContent", (RenderFragment)(label => label.AddContent(15, _localizer["IAmNotSure"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(17);
                    grid.AddAttribute(18, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(19);
                        item.AddAttribute(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteChangeCountryRoadAsync));
                        item.AddAttribute(21, "Color", Color.Error);
                        item.AddAttribute(22, "ChildContent", (RenderFragment)(label => label.AddContent(23, _localizer["IAmSure"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainChangeCountryRoad ChangeCountryRoad { get; set; } = default!;

        [Parameter]
        public bool CollapseExpanded { get; set; } = default!;

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

        /// <summary>
        /// MudBlazor supplies this when the component is opened through its dialog service.
        /// Rendered outside a dialog it stays null, and both handlers would throw on Close.
        /// </summary>
        [CascadingParameter] private MudDialogInstance MudDialog { get; set; } = default!;

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        [Inject]
        public IFluxService fluxService { get; set; } = default!;

        [Inject]
        public ISnackbar toastService { get; set; } = default!;

        /// <summary>
        /// Only a completed delete closes the dialog. Any exception goes to the bare catch, which
        /// shows the failure toast and leaves the dialog open so the user can retry or cancel. The
        /// exception is neither logged nor rethrown.
        /// </summary>
        private async Task DeleteChangeCountryRoadAsync()
        {
            try
            {
                await fluxService.DeleteChangeCountryRoadRequestAsync(ChangeCountryRoad.ChangeCountryRoadID);

                toastService.Add(_localizer["CancelSuccess"], Severity.Success);

                MudDialog.Close(DialogResult.Ok(true));
            }
            catch
            {
                toastService.Add(_localizer["CancelFailed"], Severity.Error);
            }
        }
    }
}
