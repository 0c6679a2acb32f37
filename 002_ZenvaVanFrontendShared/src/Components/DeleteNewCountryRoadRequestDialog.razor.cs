/*
 * Confirmation dialog for withdrawing a pending request to create a new country road, with the
 * road's name shown in its prompt. Confirming sends the request's ID to the flux service, shows a
 * success toast and closes with Ok(true). Cancelling closes with a cancel result. An authorization
 * rejection from the service goes to the user session service instead of a toast; any other
 * failure shows an error toast. In both failure cases the dialog stays open.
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
    public class DeleteNewCountryRoadRequestDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(2);
                content.AddAttribute(3, "Typo", Typo.body1);
                content.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(5, _localizer["CancelCreateRoad?"].Value.Replace("%roadname%", NewCountryRoad.Name))));
                content.CloseComponent();

                content.OpenComponent<MudGrid>(7);
                content.AddAttribute(8, "Justify", Justify.SpaceBetween);
                content.AddAttribute(9, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(10);
                    grid.AddAttribute(11, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(12);
                        item.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                        // These button labels are literal text, while the prompt and the toasts go
                        // through the localizer.
                        item.AddAttribute(14, "ChildContent", (RenderFragment)(label => label.AddContent(15, "Nee, toch niet")));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(17);
                    grid.AddAttribute(18, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(19);
                        // The async handler is awaited by the event callback, and the component
                        // re-renders once it completes.
                        item.AddAttribute(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteNewCountryRoadAsync));
                        item.AddAttribute(21, "Color", Color.Error);
                        item.AddAttribute(22, "ChildContent", (RenderFragment)(label => label.AddContent(23, "Ja, ik weet het zeker")));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainNewCountryRoad NewCountryRoad { get; set; } = default!;

        [Parameter]
        public bool CollapseExpanded { get; set; } = default!;

        [CascadingParameter] private MudDialogInstance MudDialog { get; set; } = default!;

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }


        [Inject]
        public IFluxService fluxService { get; set; } = default!;

        [Inject]
        public ISnackbar toastService { get; set; } = default!;

        /// <summary>
        /// Used only in the unauthorized branch of DeleteNewCountryRoadAsync.
        /// </summary>
        [Inject]
        public IUserSessionService sessionService { get; set; } = default!;

        /// <summary>
        /// The first matching catch clause wins, so UnauthorizedRequestException must stay ahead of
        /// the bare catch. In that branch no toast is shown and the dialog remains open, leaving
        /// the session service to decide what follows. Every other exception produces the failure
        /// toast and also keeps the dialog open.
        /// </summary>
        private async Task DeleteNewCountryRoadAsync()
        {
            try
            {
                await fluxService.DeleteNewCountryRoadRequestAsync(NewCountryRoad.NewCountryRoadID);

                toastService.Add(_localizer["CancelSuccess"], Severity.Success);

                MudDialog.Close(DialogResult.Ok(true));
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch
            {
                toastService.Add(_localizer["CancelFailed"], Severity.Error);
            }
        }
    }
}
