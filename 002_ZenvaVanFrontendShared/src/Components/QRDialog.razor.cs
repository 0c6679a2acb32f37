/*
 * Displays the QR code component inside a MudBlazor dialog with a single filled Close button
 * aligned to the right. The dialog returns no data. Its button closes through the dialog
 * instance's Cancel method, so a caller sees a cancelled result when that button is used.
 */
using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public class QRDialog : ComponentBase
{
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

	#region Injections and Parameters
	/// <summary>
	/// since we are using the "show" method to create a Dialog in HomePage.razor.cs "Open Dialog" Method
	/// we have to use the DialogReference to pass values back to calling component.
	/// </summary>
	[CascadingParameter]
	MudDialogInstance MudDialog { get; set; }

	/// <summary>
	/// Uses the dialog instance's own Cancel method rather than Close with an explicit result; the
	/// Close button below is the only control here that calls it.
	/// </summary>
	void Cancel() => MudDialog.Cancel();

    [Inject] private IJSRuntime JS { get; set; }

	#endregion

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            // QRCode is given no parameters, so whatever it shows is decided by that component
            // itself.
            content.OpenComponent<QRCode>(2);
            content.CloseComponent();

            content.OpenComponent<MudGrid>(3);
            content.AddAttribute(4, "Justify", Justify.FlexEnd);
            content.AddAttribute(5, "Spacing", 0);
            content.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(7);
                grid.AddAttribute(8, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(9);
                    item.AddAttribute(10, "Variant", Variant.Filled);
                    item.AddAttribute(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(12, "ChildContent", (RenderFragment)(button =>
                    {
                        // The label uses the "Close" text key, unlike the Cancel buttons of the
                        // other dialogs, although the action behind it is still a cancel.
                        button.AddContent(13, _localizer["Close"].Value);
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
