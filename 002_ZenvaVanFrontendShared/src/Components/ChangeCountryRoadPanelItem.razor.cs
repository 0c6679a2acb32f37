/*
 * Shows one pending road-change request as a card with a clickable chip and a delete button, and
 * reports user actions to the parent through callbacks. Clicking the chip passes the road's first
 * vertex to the parent's PanTo callback. Clicking the delete icon opens a confirmation dialog that
 * carries the request. Only when that dialog closes without being cancelled does the component ask
 * the parent to reload its request list through ReloadChangeCountryRoadRequests. The render tree
 * is built by hand and stays empty until changeCountryRoad is set.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public class ChangeCountryRoadPanelItem : ComponentBase
{
    private bool _isBusy;
    private string _errorMessage = string.Empty;

    [Parameter]
    public PlainChangeCountryRoad changeCountryRoad { get; set; }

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

    [Parameter] public Action? WhenDone { get; set; }
    [Parameter] public EventCallback ReloadChangeCountryRoadRequests { get; set; }
    [Parameter] public EventCallback<PlainDbCoords> PanTo { get; set; }

    private async Task HandleDeleteAsync()
    {
        var parameters = new DialogParameters();
        // The key "ChangeCountryRoad" must match a parameter name on the dialog component, because
        // Blazor assigns dialog parameters by name.
        parameters.Add("ChangeCountryRoad", changeCountryRoad);

        // Awaiting Result suspends this handler until the user closes the dialog, whether by
        // confirming or by cancelling.
        var dialogReference = await DialogService.Show<DeleteChangeCountryRoadRequestDialog>("Wijziging van weg annuleren", parameters, new DialogOptions()
        {
            FullWidth = true,
            MaxWidth = MaxWidth.ExtraLarge
        }).Result;

        //Only reload when executed properly, i.e. not cancelled.
        if (!dialogReference.Canceled)
        {
            // If the parent bound no callback, InvokeAsync completes without doing anything, so
            // nothing is reloaded.
            await ReloadChangeCountryRoadRequests.InvokeAsync();
        }

        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning before any Open call leaves the render tree empty. It also keeps the chip and
        // delete lambdas from dereferencing a null request.
        if (changeCountryRoad == null)
            return;

        // The sequence numbers are fixed literals so Blazor's diff can match each frame to the
        // same source position across renders. Keep them unchanged per position when editing the
        // tree.
        builder.OpenComponent<MudPaper>(0);
        builder.AddAttribute(1, "Class", "ma-4");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(paperBuilder =>
        {
            paperBuilder.OpenComponent<MudGrid>(3);
            paperBuilder.AddAttribute(4, "Justify", Justify.SpaceBetween);
            paperBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                gridBuilder.OpenComponent<MudItem>(6);
                gridBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(chipBuilder =>
                {
                    chipBuilder.OpenComponent<MudChip<string>>(8);
                    chipBuilder.AddAttribute(9, "OnClick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => PanTo.InvokeAsync(changeCountryRoad.CountryRoad.Vertices.First())));
                    chipBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        // A null summary from GetChanges becomes an empty string, so the chip then
                        // shows no text.
                        textBuilder.AddContent(11, changeCountryRoad.GetChanges() ?? "");
                    }));
                    chipBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();
                gridBuilder.AddMarkupContent(12, "\n            ");
                gridBuilder.OpenComponent<MudItem>(13);
                gridBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(tooltipBuilder =>
                {
                    tooltipBuilder.OpenComponent<MudTooltip>(15);
                    tooltipBuilder.AddAttribute(16, "Text", "Wijziging verwijderen");
                    tooltipBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(buttonBuilder =>
                    {
                        buttonBuilder.OpenComponent<MudIconButton>(18);
                        buttonBuilder.AddAttribute(19, "Icon", Icons.Material.Filled.Delete);
                        buttonBuilder.AddAttribute(20, "OnClick",
                            EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDeleteAsync()));
                        buttonBuilder.AddAttribute(21, "Disabled", _isBusy);
                        buttonBuilder.CloseComponent();
                    }));
                    tooltipBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();
            }));
            paperBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
