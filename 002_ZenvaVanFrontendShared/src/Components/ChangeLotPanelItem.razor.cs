/*
 * Shows one pending lot rename request as a card with a chip and a delete button, and reports user
 * actions to the parent through callbacks. The chip text shows the lot's current name and the
 * requested name. Clicking the chip sends the lot's marker location to the parent's PanTo
 * callback. The delete icon opens a confirmation dialog for the request. Only a dialog that closes
 * without being cancelled triggers ReloadChangeLotRequests, so the parent can refresh its list.
 * Nothing renders until changeLot is set.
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

public class ChangeLotPanelItem : ComponentBase
{
    private bool _isBusy;
    private string _errorMessage = string.Empty;

    [Parameter]
    public PlainChangeLot changeLot { get; set; }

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
    [Parameter] public EventCallback ReloadChangeLotRequests { get; set; }
    [Parameter] public EventCallback<PlainDbCoords> PanTo { get; set; }

    /// <summary>
    /// The changeLot parameter shadows the property of the same name, so this method works on
    /// whatever request the click handler passed in.
    /// </summary>
    private async Task HandleDeleteAsync(PlainChangeLot changeLot)
    {
        var parameters = new DialogParameters();
        // The key "ChangeLot" must match a parameter name on DeleteChangeLotRequestDialog, because
        // Blazor assigns dialog parameters by name.
        parameters.Add("ChangeLot", changeLot);

        // Awaiting Result waits until the dialog is closed. The returned Canceled flag tells
        // whether the user backed out.
        var dialogReference = await DialogService.Show<DeleteChangeLotRequestDialog>("Naamswijziging van kavel annuleren", parameters, new DialogOptions()
        {
            FullWidth = true,
            MaxWidth = MaxWidth.ExtraLarge
        }).Result;

        //Only reload when executed properly, i.e. not cancelled.
        if (!dialogReference.Canceled)
        {
            // An unbound callback makes InvokeAsync a no-op, so the component still works without
            // a parent reload handler.
            await ReloadChangeLotRequests.InvokeAsync();
        }

        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With no request there is nothing to show, and the chip and button lambdas below would
        // dereference null, so the tree stays empty.
        if (changeLot == null)
            return;

        // The sequence numbers are literal and must stay fixed per source position so Blazor's
        // diff can line up frames between renders.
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
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => PanTo.InvokeAsync(changeLot.MapLocation.MarkerLocation)));
                    chipBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        // String concatenation turns a null Name or NewName into empty text. For
                        // example, Name "A" with NewName "B" shows "A -> B", and a null Name shows
                        // " -> B".
                        textBuilder.AddContent(11, changeLot.MapLocation.Name + " -> " + changeLot.NewName);
                    }));
                    chipBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();
                gridBuilder.AddMarkupContent(12, "\r\n            ");
                gridBuilder.OpenComponent<MudItem>(13);
                gridBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(tooltipBuilder =>
                {
                    tooltipBuilder.OpenComponent<MudTooltip>(15);
                    tooltipBuilder.AddAttribute(16, "Text", "Naamswijziging verwijderen");
                    tooltipBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(buttonBuilder =>
                    {
                        buttonBuilder.OpenComponent<MudIconButton>(18);
                        buttonBuilder.AddAttribute(19, "Icon", Icons.Material.Filled.Delete);
                        buttonBuilder.AddAttribute(20, "OnClick",
                            EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDeleteAsync(changeLot)));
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
