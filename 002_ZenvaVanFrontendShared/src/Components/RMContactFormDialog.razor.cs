using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Dialog wrapping RMContactForm; the form owns both the submit and cancel controls and reports
/// back through WhenDone and Close.
/// </summary>
public class RMContactFormDialog : ComponentBase
{
	#region Injections and Parameters
	/// <summary>
	/// since we are using the "show" method to create a Dialog in HomePage.razor.cs "Open Dialog" Method
	/// we have to use the DialogReference to pass values back to calling component.
	/// </summary>
	[CascadingParameter]
	MudDialogInstance MudDialog { get; set; }



	#endregion

	void Cancel() => MudDialog.Close(DialogResult.Cancel());

    void Done() => MudDialog.Close(DialogResult.Ok(true));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<RMContactForm>(2);
            content.AddAttribute(3, "WhenDone", new Action(Done));
            // Close maps to a cancel result, WhenDone to Ok(true).
            content.AddAttribute(4, "Close", EventCallback.Factory.Create(this, Cancel));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
