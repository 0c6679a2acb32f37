using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Dialog wrapping CreateOrganisationForm; the form supplies its own cancel control through the
/// Close callback, so this dialog has no action buttons.
/// </summary>
public class OrganisationCreationDialog : ComponentBase
{
	#region Injections and Parameters
	/// <summary>
	/// since we are using the "show" method to create a Dialog in HomePage.razor.cs "Open Dialog" Method
	/// we have to use the DialogReference to pass values back to calling component.
	/// </summary>
	[CascadingParameter]
	MudDialogInstance MudDialog { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }



	#endregion

	void Cancel() => MudDialog.Close(DialogResult.Cancel());

    void Done() => MudDialog.Close(DialogResult.Ok(true));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<CreateOrganisationForm>(2);
            content.AddAttribute(3, "WhenDone", new Action(Done));
            // Cancel is wrapped as an EventCallback here, while WhenDone stays a plain Action.
            content.AddAttribute(4, "Close", EventCallback.Factory.Create(this, Cancel));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
