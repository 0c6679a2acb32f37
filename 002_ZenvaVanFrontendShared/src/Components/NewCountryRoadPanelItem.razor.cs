/*
 * Renders one pending new-road request as a padded card with two grid items: a chip that shows the
 * road's name and a delete icon button. Clicking the chip sends the road's first vertex to the
 * parent through PanTo. Clicking the delete button opens a confirmation dialog. When that dialog
 * closes without being cancelled, the parent is asked to reload its list through
 * ReloadNewCountryRoadRequests. Nothing is rendered while newCountryRoad is null.
 */
using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components {
    public class NewCountryRoadPanelItem : ComponentBase {
        private bool _isBusy = false;
        UpdateHotspotRequest _model = new();
        string _errorMessage = string.Empty;

        [Parameter]
        public PlainNewCountryRoad? newCountryRoad { get; set; }

        [Inject]
        public IHotspotService hotspotService { get; set; }

        [Inject]
        public NavigationManager Navigation { get; set; }

        [Inject]
        public IUserSessionService sessionService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        [Inject]
        public IDialogService DialogService { get; set; }

        [Parameter]
        public Action? WhenDone { get; set; }

        [Parameter]
        public EventCallback ReloadNewCountryRoadRequests { get; set; }

        [Parameter]
        public EventCallback<PlainDbCoords> PanTo { get; set; }

        /// <summary>
        /// Passes the road to the dialog under the key "NewCountryRoad", which must match a
        /// parameter name on DeleteNewCountryRoadRequestDialog. Awaiting dialog.Result keeps this
        /// method suspended until the dialog closes. This method sends no delete request itself; it
        /// only reacts to how the dialog ended.
        /// </summary>
        private async Task HandleDeleteAsync() {
            var parameters = new DialogParameters {
                { "NewCountryRoad", newCountryRoad }
            };

            var options = new DialogOptions { FullWidth = true, MaxWidth = MaxWidth.Medium };
            var dialog = DialogService.Show<DeleteNewCountryRoadRequestDialog>(
                    "Nieuwe wegaanvraag annuleren",
                    parameters,
                    options);

            DialogResult result = await dialog.Result;

            // A cancelled dialog skips the reload, so the parent's list only refreshes after a
            // confirmed close.
            if (!result.Canceled) {
                await ReloadNewCountryRoadRequests.InvokeAsync();
            }

            // Re-renders after either outcome, including a cancel.
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // Every lambda below dereferences newCountryRoad without its own check, so this early
            // return is what keeps them from running on null.
            if (newCountryRoad == null) {
                return;
            }

            // Sequence numbers are fixed literals from 0 to 20 so the diffing can match frames
            // between renders. Each one must stay unique and unchanged when markup is added.
            builder.OpenComponent<MudPaper>(0);
            builder.AddAttribute(1, "Class", "ma-4");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(paper => {
                paper.OpenComponent<MudGrid>(3);
                paper.AddAttribute(4, "Justify", Justify.SpaceBetween);
                paper.AddAttribute(5, "ChildContent", (RenderFragment)(grid => {
                    grid.OpenComponent<MudItem>(6);
                    grid.AddAttribute(7, "ChildContent", (RenderFragment)(item => {
                        item.OpenComponent<MudChip<string>>(8);
                        item.AddAttribute(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => {
                            // Vertices must hold at least one point, because First() throws on an
                            // empty sequence. The property is read when the chip is clicked, not
                            // when it is rendered.
                            await PanTo.InvokeAsync(newCountryRoad.Vertices.First());
                        }));
                        item.AddAttribute(10, "ChildContent", (RenderFragment)(chip => {
                            // A null name renders as an empty chip rather than failing.
                            chip.AddContent(11, newCountryRoad.Name ?? "");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(12);
                    grid.AddAttribute(13, "ChildContent", (RenderFragment)(item => {
                        item.OpenComponent<MudTooltip>(14);
                        item.AddAttribute(15, "Text", "Naamswijziging verwijderen");
                        item.AddAttribute(16, "ChildContent", (RenderFragment)(tooltip => {
                            tooltip.OpenComponent<MudIconButton>(17);
                            tooltip.AddAttribute(18, "Icon", Icons.Material.Filled.Delete);
                            tooltip.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => {
                                await HandleDeleteAsync();
                            }));
                            // Disabled is read from _isBusy at render time, so the button only
                            // changes state after a re-render.
                            tooltip.AddAttribute(20, "Disabled", _isBusy);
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
    }
}
