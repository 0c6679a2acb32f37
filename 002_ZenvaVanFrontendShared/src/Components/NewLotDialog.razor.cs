/*
 * Wraps the lot-creation form in a MudBlazor dialog and passes the caller's polygon straight
 * through to it. When the form signals it is done, the dialog closes with an Ok(true) result. A
 * right-aligned Cancel button below a divider closes it with a cancel result instead. The caller
 * learns only which of the two happened, not any data the form produced.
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

public class NewLotDialog : ComponentBase
{
    /// <summary>
    /// Not read or checked here; it is forwarded unchanged to NewLotForm on every render, so a null
    /// value reaches the form as null.
    /// </summary>
    [Parameter]
    public IEnumerable<PlainDbCoords> Polygon { get; set; }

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

    /// <summary>
    /// Given to the form as WhenDone; the result data is always the boolean true, so callers can
    /// only tell completion from cancellation.
    /// </summary>
    void Done() => MudDialog.Close(DialogResult.Ok(true));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<NewLotForm>(2);
            // Passed as a plain Action rather than an EventCallback, so invoking it does not
            // re-render this component; closing the dialog removes the component anyway.
            content.AddAttribute(3, "WhenDone", new Action(Done));
            content.AddAttribute(4, "Polygon", Polygon);
            content.CloseComponent();

            content.OpenComponent<MudDivider>(5);
            content.AddAttribute(6, "Class", "my-2");
            content.CloseComponent();

            content.OpenComponent<MudGrid>(7);
            // FlexEnd with zero spacing pushes the single Cancel item to the right edge of the
            // dialog content.
            content.AddAttribute(8, "Justify", Justify.FlexEnd);
            content.AddAttribute(9, "Spacing", 0);
            content.AddAttribute(10, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(11);
                grid.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(13);
                    item.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(15, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(16, _localizer["Cancel"].Value);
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
