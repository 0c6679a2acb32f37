using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;


namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Confirmation dialog for withdrawing a pending lot deletion request; closes with Ok(true) only
/// after the request is withdrawn.
/// </summary>
public class DeleteDeleteLotRequestDialog : ComponentBase
{
    [Parameter]
    public PlainDeleteLot DeleteLot { get; set; } = null!;

    [Parameter]
    public bool CollapseExpanded { get; set; }

    [Inject] 
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudDialog>(0);
        __builder.AddAttribute(1, "DialogContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<MudText>(2);
            __builder2.AddComponentParameter(3, "Typo", Typo.body1);
            __builder2.AddAttribute(4, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(5, _localizer["CancelKavelDeletion"].Value);
                __builder3.AddContent(6, " ");
                __builder3.OpenElement(7, "b");
                // Null-conditional access renders an empty bold element instead of throwing when
                // DeleteLot or its MapLocation is missing.
                __builder3.AddContent(8, DeleteLot?.MapLocation?.Name);
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(9, "\n        ");
            __builder2.OpenComponent<MudGrid>(10);
            __builder2.AddComponentParameter(11, "Justify", Justify.SpaceBetween);
            __builder2.AddComponentParameter(12, "Spacing", 0);
            __builder2.AddAttribute(13, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<MudItem>(14);
                __builder3.AddAttribute(15, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudButton>(16);
                    __builder4.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    __builder4.AddAttribute(18, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.AddContent(19, _localizer["IAmNotSure"].Value);
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(20, "\n            ");
                __builder3.OpenComponent<MudItem>(21);
                __builder3.AddAttribute(22, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudButton>(23);
                    __builder4.AddComponentParameter(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteDeleteLotAsync));
                    __builder4.AddComponentParameter(25, "Color", Color.Error);
                    __builder4.AddAttribute(26, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.AddContent(27, _localizer["IAmSure"].Value);
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Closing with Cancel tells the caller nothing was withdrawn.
    /// </summary>
    private void Cancel()
    {
        MudDialog.Close(DialogResult.Cancel());
    }

    [Inject] public IFluxService fluxService { get; set; } = null!;
    [Inject] public ISnackbar toastService { get; set; } = null!;

    /// <summary>
    /// Withdraws the deletion request by DeleteLotID; unlike the rendering, this dereferences
    /// DeleteLot without a null check.
    /// </summary>
    private async Task DeleteDeleteLotAsync()
    {
        try
        {            
            await fluxService.DeleteDeleteLotRequestAsync(DeleteLot.DeleteLotID);
                toastService.Add(_localizer["CancelSuccess"], Severity.Success);
            // Reached only when the service call did not throw, so an Ok result means the deletion
            // request was withdrawn.
            MudDialog.Close(DialogResult.Ok(true));
        }
        catch
        {
            // Any exception is swallowed and the dialog stays open, so the user can retry or
            // cancel.
            toastService.Add(_localizer["CancelFailed"], Severity.Error);
        }        
    }    
}
