/*
 * Puts the organisation edit form inside a MudBlazor dialog and turns the form's outcome into the
 * dialog's result. The caller's organisation goes straight to the form. The form's WhenDone
 * callback closes the dialog as OK, and its Close callback closes it as cancelled. Both paths go
 * through the cascaded dialog instance, so the component must be opened through MudBlazor's dialog
 * service.
 */
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public class EditOrganisationDialog : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        // The DialogContent slot holds the form and then a divider, with the my-2 class adding a
        // small vertical margin around it.
        builder.AddAttribute(1, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((content) =>
        {
            content.OpenComponent<ZenvaVan.Frontend.Shared.Components.EditOrganisationForm>(2);
            content.AddComponentParameter(3, "WhenDone", (object)(System.Action)(() => Done()));
            content.AddComponentParameter(4, "Organisation", (object?)Organisation);
            content.AddComponentParameter(5, "Close", (object?)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Cancel));
            content.CloseComponent();
            content.AddMarkupContent(6, "\n        ");
            content.OpenComponent<MudBlazor.MudDivider>(7);
            content.AddComponentParameter(8, "Class", "my-2");
            content.CloseComponent();
        }
        ));
        builder.CloseComponent();
    }
    [Parameter]
    public PlainOrganisation Organisation { get; set; } = null!;

    [CascadingParameter]    
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private void Cancel()
    {
        MudDialog.Close(DialogResult.Cancel());
    }

    private void Done()
    {
        // Ok(true) gives an awaiting caller a result that is not cancelled and whose data is true.
        MudDialog.Close(DialogResult.Ok(true));
    }
}
