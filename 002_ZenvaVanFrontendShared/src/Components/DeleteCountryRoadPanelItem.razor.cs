/*
 * Renders one pending road-deletion request as a row, with a chip naming the road and a button
 * that cancels the request. Clicking the chip passes the road's first vertex to the parent's PanTo
 * callback. Clicking the button opens DeleteDeleteCountryRoadRequestDialog with this request.
 * Unless the dialog is cancelled, the parent is then asked to reload its list through
 * ReloadDeleteCountryRoadRequests. Nothing renders while deleteCountryRoad is null.
 */
namespace ZenvaVan.Frontend.Shared.Components
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenvaVan.Frontend.Shared.Services.Interfaces;
    using ZenvaVan.Shared.Models.Mappings;
    using ZenvaVan.Shared.Models.Mappings.Flux;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using MudBlazor;
    public class DeleteCountryRoadPanelItem : ComponentBase
    {
        #region PROPERTIES

        private bool _isBusy;
        private string _errorMessage = string.Empty;

        [Parameter]
        public PlainDeleteCountryRoad? deleteCountryRoad { get; set; }

        [Inject]
        public IFluxService fluxService { get; set; }

        [Inject]
        public NavigationManager Navigation { get; set; }

        [Inject]
        public IUserSessionService sessionService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        [Inject]
        public IDialogService DialogService { get; set; }
        #endregion

        #region PARAMETERS

        // WhenDone
        [Parameter]
        public Action? WhenDone { get; set; }

        // ReloadDeleteCountryRoadRequests
        [Parameter]
        public EventCallback ReloadDeleteCountryRoadRequests { get; set; }

        // Pan to location
        [Parameter]
        public EventCallback<PlainDbCoords> PanTo { get; set; }

        #endregion

        #region METHODS
        private async Task HandleDeleteAsync()
        {
            var parameters = new DialogParameters();
            // The key must match the parameter name the dialog declares, or the request will not
            // reach it.
            parameters.Add("DeleteCountryRoad", deleteCountryRoad);
            var dialogOptions = new DialogOptions
            {
                FullWidth = true,
                MaxWidth = MaxWidth.ExtraLarge,
            };
            // Awaiting Result keeps this method suspended until the dialog closes, whether it was
            // confirmed or cancelled.
            var dialog = await DialogService.Show<DeleteDeleteCountryRoadRequestDialog>("Verwijderen van weg annuleren", parameters, dialogOptions).Result;
            if (!dialog.Canceled)
            {

                // Only a confirmed dialog asks the parent to reload, since the parent owns the
                // list of requests.
                await ReloadDeleteCountryRoadRequests.InvokeAsync();
            }
            // Called on both paths so this item re-renders after the dialog closes.
            StateHasChanged();
        }
        #endregion

        #region RENDERING

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (deleteCountryRoad == null)
            {
                return;
            }

            builder.OpenComponent<MudPaper>(0);
            builder.AddComponentParameter(1, "Class", "ma-4");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudGrid>(3);
                // SpaceBetween pushes the chip to one end of the row and the cancel button to the
                // other.
                paper.AddComponentParameter(4, "Justify", Justify.SpaceBetween);
                paper.AddAttribute(5, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(6);
                    grid.AddAttribute(7, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudChip<string>>(8);
                        item.AddComponentParameter(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                        {
                            // Pans to the first vertex only. CountryRoad must be non-null, and
                            // First throws InvalidOperationException if the road has no vertices.
                            await PanTo.InvokeAsync(deleteCountryRoad.CountryRoad.Vertices.First());
                        }));
                        item.AddAttribute(10, "ChildContent", (RenderFragment)(chip =>
                        {
                            chip.AddContent(11, "Weg " + deleteCountryRoad.CountryRoad.Name);
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(12);
                    grid.AddAttribute(13, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudTooltip>(14);
                        item.AddComponentParameter(15, "Text", "Verwijderingsverzoek annuleren");
                        item.AddAttribute(16, "ChildContent", (RenderFragment)(tooltip =>
                        {
                            tooltip.OpenComponent<MudIconButton>(17);
                            // The icon is passed inline as SVG path markup.
                            tooltip.AddComponentParameter(18, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zM19 4h-3.5l-1-1h-5l-1 1H5v2h14V4z\"/>");
                            tooltip.AddComponentParameter(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                            {
                                await HandleDeleteAsync();
                            }));
                            tooltip.AddComponentParameter(20, "Disabled", _isBusy);
                            tooltip.CloseComponent();
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                paper.CloseComponent();
            }));
            builder.CloseComponent();
        }
        #endregion
    }
}
