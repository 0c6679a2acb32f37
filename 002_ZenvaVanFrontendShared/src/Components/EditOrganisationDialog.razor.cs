using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Dialog that hosts the organisation form and closes with Ok(true) when the form reports it is
/// done, or with a cancel result when the form asks to close.
/// </summary>
public class EditOrganisationDialog : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudDialog>(0);
        __builder.AddAttribute(1, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<ZenvaVan.Frontend.Shared.Components.EditOrganisationForm>(2);
            // The form does not close the dialog itself, so this callback is what produces the OK
            // result.
            __builder2.AddComponentParameter(3, "WhenDone", (object)(System.Action)(() => Done()));
            __builder2.AddComponentParameter(4, "Organisation", (object?)Organisation);
            __builder2.AddComponentParameter(5, "Close", (object?)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Cancel));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\n        ");
            __builder2.OpenComponent<MudBlazor.MudDivider>(7);
            __builder2.AddComponentParameter(8, "Class", "my-2");
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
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
        MudDialog.Close(DialogResult.Ok(true));
    }
}
