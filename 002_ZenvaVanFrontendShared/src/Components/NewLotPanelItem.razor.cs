/*
 * Renders one pending new-lot request as a padded card with two grid items: a chip that shows the
 * lot's name and a delete icon button. Clicking the chip sends the lot's MarkerLocation to the
 * parent through PanTo. Clicking the delete button opens DeleteNewLotRequestDialog. When that
 * dialog closes without being cancelled, the parent reloads its list through ReloadNewLotRequests.
 * Nothing is rendered while newLot is null.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components {
    public class NewLotPanelItem : ComponentBase {
        private bool _isBusy = false;
        UpdateHotspotRequest _model = new();
        string _errorMessage = string.Empty;

        [Parameter]
        public PlainNewLot? newLot { get; set; }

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
        public EventCallback ReloadNewLotRequests { get; set; }

        [Parameter]
        public EventCallback<PlainDbCoords> PanTo { get; set; }

        /// <summary>
        /// The lot arrives as an argument that shadows the newLot property. It is passed to the
        /// dialog under the key "NewLot", which must match a parameter name on the dialog
        /// component. The method awaits the dialog's result and sends no delete request itself.
        /// </summary>
        private async Task HandleDeleteAsync(PlainNewLot newLot) {
            var parameters = new DialogParameters {
                { "NewLot", newLot }
            };

            var options = new DialogOptions { FullWidth = true, MaxWidth = MaxWidth.Medium };
            var dialog = DialogService.Show<DeleteNewLotRequestDialog>(
                    "Nieuwe kavelaanvraag annuleren",
                    parameters,
                    options);

            DialogResult result = await dialog.Result;

            // A cancelled dialog skips the reload, so the parent's list only refreshes after a
            // confirmed close.
            if (!result.Canceled) {
                await ReloadNewLotRequests.InvokeAsync();
            }

            // Re-renders after either outcome, including a cancel.
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // The render lambdas below use newLot without their own null checks, so this return
            // guards all of them.
            if (newLot == null) {
                return;
            }

            // Sequence numbers 0 to 20 are fixed literals so the diffing can match frames between
            // renders. Each one must stay unique and unchanged when markup is added.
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
                            // The property is read at click time, so the map pans to whatever lot
                            // is bound when the chip is clicked.
                            await PanTo.InvokeAsync(newLot.MarkerLocation);
                        }));
                        item.AddAttribute(10, "ChildContent", (RenderFragment)(chip => {
                            // A null name renders as an empty chip.
                            chip.AddContent(11, newLot.Name ?? "");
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
                                // The click handler passes the current newLot property as the
                                // argument.
                                await HandleDeleteAsync(newLot);
                            }));
                            // Disabled is read from _isBusy each render, so the button only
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
