/*
 * Renders one pending delete-lot request as a card with two actions, or nothing when no request is
 * supplied. Clicking the lot chip hands that lot's marker coordinates to the parent through PanTo.
 * The icon button opens a confirmation dialog carrying the request. The component asks the parent
 * to reload its request list through ReloadDeleteLotRequests only when that dialog closes without
 * being canceled, so refreshing the list is left to the parent.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public class DeleteLotPanelItem : ComponentBase
{
    /// <summary>
    /// SVG path markup handed to MudIconButton as its Icon value; MudBlazor renders icon strings as
    /// inline SVG content.
    /// </summary>
    private const string DeleteIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zM19 4h-3.5l-1-1h-5l-1 1H5v2h14V4z\"/>";

    private bool _isBusy;
    private string _errorMessage = string.Empty;
    [Parameter] public PlainDeleteLot deleteLot { get; set; }
    [Inject] public IFluxService fluxService { get; set; }
    [Inject] public NavigationManager Navigation { get; set; }
    [Inject] public IUserSessionService sessionService { get; set; }
    [Inject] public ISnackbar toastService { get; set; }
    [Inject] public IDialogService DialogService { get; set; }
    [Parameter] public Action WhenDone { get; set; }
    [Parameter] public EventCallback ReloadDeleteLotRequests { get; set; }
    [Parameter] public EventCallback<PlainDbCoords> PanTo { get; set; }

    /// <summary>
    /// The request goes to the dialog under the parameter name "DeleteLot", so that key must match
    /// the dialog's parameter name. Awaiting Result suspends this method until the dialog closes.
    /// </summary>
    private async Task HandleDeleteAsync(PlainDeleteLot deleteLot)
    {
        DialogParameters d = new()
        {
            { "DeleteLot", deleteLot }
        };

        DialogOptions options = new() { FullWidth = true, MaxWidth = MaxWidth.ExtraLarge };

        DialogResult? result = await DialogService.Show<DeleteDeleteLotRequestDialog>("Verwijderen van kavel annuleren", d, options).Result;

        // A canceled dialog leaves the parent's list as it is; any other close triggers
        // ReloadDeleteLotRequests so the parent fetches the requests again.
        if (!result.Canceled)
        {
            await ReloadDeleteLotRequests.InvokeAsync();
        }

        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a request there is nothing to show, so the component renders empty rather than a
        // placeholder.
        if (deleteLot is null)
        {
            return;
        }

        builder.OpenComponent<MudPaper>(0);
        builder.AddComponentParameter(1, "Class", "ma-4");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudGrid>(3);
            // SpaceBetween pushes the two MudItem children, the lot chip and the cancel button, to
            // opposite ends of the row.
            paper.AddComponentParameter(4, "Justify", Justify.SpaceBetween);
            paper.AddAttribute(5, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(6);
                grid.AddAttribute(7, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudChip<string>>(8);
                    // The lambda reads deleteLot when the chip is clicked, not when it is
                    // rendered, so it pans to the marker of whatever request the parameter holds
                    // at that moment.
                    item.AddComponentParameter(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await PanTo.InvokeAsync(deleteLot.MapLocation.MarkerLocation)));
                    item.AddAttribute(10, "ChildContent", (RenderFragment)(chip => chip.AddContent(11, "Kavel " + deleteLot.MapLocation.Name)));
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(13);
                grid.AddAttribute(14, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudTooltip>(15);
                    item.AddComponentParameter(16, "Text", "Verwijderingsverzoek annuleren");
                    item.AddAttribute(17, "ChildContent", (RenderFragment)(tooltip =>
                    {
                        tooltip.OpenComponent<MudIconButton>(18);
                        tooltip.AddComponentParameter(19, "Icon", DeleteIcon);
                        tooltip.AddComponentParameter(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await HandleDeleteAsync(deleteLot)));
                        tooltip.AddComponentParameter(21, "Disabled", _isBusy);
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
