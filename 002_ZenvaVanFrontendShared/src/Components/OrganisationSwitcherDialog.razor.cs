/*
 * Hosts the organisation switcher inside a MudBlazor dialog. Once the switcher calls its WhenDone
 * action, the dialog closes with Ok(true). The switcher sits in a full-width div with vertical
 * margin and is followed by a right-aligned Cancel button, which closes with a cancel result. No
 * organisation data travels back through the dialog; callers only see whether WhenDone fired or
 * Cancel was pressed.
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
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public class OrganisationSwitcherDialog : ComponentBase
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

	/// <summary>
	/// Gives the caller a result whose Canceled flag is set, which is how it is told apart from
	/// Done's Ok(true).
	/// </summary>
	void Cancel() => MudDialog.Close(DialogResult.Cancel());

    void Done() => MudDialog.Close(DialogResult.Ok(true));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenElement(2, "div");
            // The div gives the switcher the full dialog width plus vertical spacing; it wraps
            // only the switcher, not the Cancel row below it.
            content.AddAttribute(3, "class", "my-6 mud-width-full");
            content.OpenComponent<OrganisationSwitcher>(4);
            // A plain Action, so the switcher calling it closes the dialog directly without a
            // re-render of this component first.
            content.AddAttribute(5, "WhenDone", new Action(Done));
            content.CloseComponent();
            content.CloseElement();

            content.OpenComponent<MudGrid>(6);
            content.AddAttribute(7, "Justify", Justify.FlexEnd);
            content.AddAttribute(8, "Spacing", 0);
            content.AddAttribute(9, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(10);
                grid.AddAttribute(11, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(12);
                    item.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(14, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(15, _localizer["Cancel"].Value);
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
