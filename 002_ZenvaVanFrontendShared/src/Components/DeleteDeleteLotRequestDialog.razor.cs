/*
 * Confirms and carries out the withdrawal of a pending lot-deletion request. The message shows the
 * localized prompt followed by the lot's name in bold. The grid puts a localized not-sure button
 * on the left, which closes with Cancel, and an error-colored confirm button on the right.
 * Confirming calls IFluxService with the request's DeleteLotID, shows a success toast and closes
 * with Ok(true). Any failure shows an error toast and leaves the dialog open.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;


namespace ZenvaVan.Frontend.Shared.Components;

public class DeleteDeleteLotRequestDialog : ComponentBase
{
    /// <summary>
    /// Rendering reads the name with null-conditional access, so a null DeleteLot or MapLocation
    /// only leaves the bold part empty.
    /// </summary>
    [Parameter]
    public PlainDeleteLot DeleteLot { get; set; } = null!;

    [Parameter]
    public bool CollapseExpanded { get; set; }

    [Inject] 
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudText>(2);
            content.AddComponentParameter(3, "Typo", Typo.body1);
            content.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(5, _localizer["CancelKavelDeletion"].Value);
                // A separate space node keeps the prompt and the bold name apart; without it they
                // would run together.
                text.AddContent(6, " ");
                text.OpenElement(7, "b");
                text.AddContent(8, DeleteLot?.MapLocation?.Name);
                text.CloseElement();
            }));
            content.CloseComponent();
            content.AddMarkupContent(9, "\n        ");
            content.OpenComponent<MudGrid>(10);
            content.AddComponentParameter(11, "Justify", Justify.SpaceBetween);
            content.AddComponentParameter(12, "Spacing", 0);
            content.AddAttribute(13, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(14);
                grid.AddAttribute(15, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(16);
                    // The not-sure button only closes the dialog and makes no service call.
                    item.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(18, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(19, _localizer["IAmNotSure"].Value);
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(20, "\n            ");
                grid.OpenComponent<MudItem>(21);
                grid.AddAttribute(22, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(23);
                    item.AddComponentParameter(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteDeleteLotAsync));
                    item.AddComponentParameter(25, "Color", Color.Error);
                    item.AddAttribute(26, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(27, _localizer["IAmSure"].Value);
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void Cancel()
    {
        MudDialog.Close(DialogResult.Cancel());
    }

    [Inject] public IFluxService fluxService { get; set; } = null!;
    [Inject] public ISnackbar toastService { get; set; } = null!;

    /// <summary>
    /// Success and failure use the CancelSuccess and CancelFailed keys. An exception of any type
    /// lands in the catch, so Close with Ok(true) is reached only after the service call returns
    /// normally.
    /// </summary>
    private async Task DeleteDeleteLotAsync()
    {
        try
        {            
            await fluxService.DeleteDeleteLotRequestAsync(DeleteLot.DeleteLotID);
                toastService.Add(_localizer["CancelSuccess"], Severity.Success);
            MudDialog.Close(DialogResult.Ok(true));
        }
        catch
        {
            // On failure the dialog stays open, so the user can retry or pick the not-sure button.
            toastService.Add(_localizer["CancelFailed"], Severity.Error);
        }        
    }    
}
