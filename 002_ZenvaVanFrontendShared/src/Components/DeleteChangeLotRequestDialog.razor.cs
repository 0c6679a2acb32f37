/*
 * Asks the user to confirm withdrawing a pending name-change request and, on confirmation, deletes
 * it through IFluxService. The body shows the localized question, then the current name, an arrow
 * and the requested new name. The grid spreads two buttons apart: cancel on the left and an
 * error-colored confirm on the right. Success closes the dialog with Ok(true), while cancelling
 * closes it with Cancel, so the opener can tell the two apart.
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

public class DeleteChangeLotRequestDialog : ComponentBase
{
    /// <summary>
    /// ChangeLot and its MapLocation must be set before the first render. The message reads
    /// ChangeLot.MapLocation.Name and NewName directly, so a null there throws while rendering.
    /// </summary>
    [Parameter]
    public PlainChangeLot ChangeLot { get; set; } = null!;

    [Parameter]
    public bool CollapseExpanded { get; set; }

    [Inject]
    private IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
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
                // For example, a lot named A with requested name B renders the localized question,
                // a space, then "A -> B".
                text.AddContent(5, _localizer["CancelNameChange?"].Value + " " + ChangeLot.MapLocation.Name + " -> " + ChangeLot.NewName);
            }));
            content.CloseComponent();
            content.AddMarkupContent(6, "\n            ");
            content.OpenComponent<MudGrid>(7);
            content.AddComponentParameter(8, "Justify", Justify.SpaceBetween);
            content.AddComponentParameter(9, "Spacing", 0);
            content.AddAttribute(10, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(11);
                grid.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(13);
                    // Cancel closes the dialog without calling the service.
                    item.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(15, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(16, "Nee, toch niet");
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(17, "\n            ");
                grid.OpenComponent<MudItem>(18);
                grid.AddAttribute(19, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(20);
                    item.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteChangeLotAsync));
                    item.AddComponentParameter(22, "Color", Color.Error);
                    item.AddAttribute(23, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(24, _localizer["IAmSure"].Value);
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
    /// Any exception from the request is caught and shown as an error toast. The dialog then stays
    /// open so the user can retry or cancel.
    /// </summary>
    private async Task DeleteChangeLotAsync()
    {        
        try
        {            
            await fluxService.DeleteChangeLotRequestAsync(ChangeLot.ChangeLotID);
                toastService.Add(_localizer["DeleteSuccess"], Severity.Success);
            // This runs only when the await completed without throwing, so the success toast and
            // the Ok result never follow a failed delete.
            MudDialog.Close(DialogResult.Ok(true));
        }
        catch
        {
            toastService.Add(_localizer["DeleteFailed"], Severity.Error);
        }
    }
}
