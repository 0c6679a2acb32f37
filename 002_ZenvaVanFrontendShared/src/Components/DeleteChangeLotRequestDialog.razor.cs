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
/// Confirmation dialog for withdrawing a pending lot rename request; closes with Ok(true) only
/// after the request is withdrawn.
/// </summary>
public class DeleteChangeLotRequestDialog : ComponentBase
{
    [Parameter]
    public PlainChangeLot ChangeLot { get; set; } = null!;

    [Parameter]
    public bool CollapseExpanded { get; set; }

    [Inject]
    private IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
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
                // Shows the current lot name and the requested name as "old -> new"; ChangeLot and
                // its MapLocation must be set, or rendering throws.
                __builder3.AddContent(5, _localizer["CancelNameChange?"].Value + " " + ChangeLot.MapLocation.Name + " -> " + ChangeLot.NewName);
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\n            ");
            __builder2.OpenComponent<MudGrid>(7);
            __builder2.AddComponentParameter(8, "Justify", Justify.SpaceBetween);
            __builder2.AddComponentParameter(9, "Spacing", 0);
            __builder2.AddAttribute(10, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<MudItem>(11);
                __builder3.AddAttribute(12, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudButton>(13);
                    __builder4.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    __builder4.AddAttribute(15, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.AddContent(16, "Nee, toch niet");
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(17, "\n            ");
                __builder3.OpenComponent<MudItem>(18);
                __builder3.AddAttribute(19, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudButton>(20);
                    __builder4.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteChangeLotAsync));
                    __builder4.AddComponentParameter(22, "Color", Color.Error);
                    __builder4.AddAttribute(23, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.AddContent(24, _localizer["IAmSure"].Value);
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
    /// Withdraws the rename request by ChangeLotID and shows a success or failure toast.
    /// </summary>
    private async Task DeleteChangeLotAsync()
    {        
        try
        {            
            await fluxService.DeleteChangeLotRequestAsync(ChangeLot.ChangeLotID);
                toastService.Add(_localizer["DeleteSuccess"], Severity.Success);
            // Reached only when the service call did not throw, so an Ok result means the request
            // was withdrawn.
            MudDialog.Close(DialogResult.Ok(true));
        }
        catch
        {
            // Any exception is swallowed and the dialog stays open, so the user can try again or
            // cancel.
            toastService.Add(_localizer["DeleteFailed"], Severity.Error);
        }
    }
}
