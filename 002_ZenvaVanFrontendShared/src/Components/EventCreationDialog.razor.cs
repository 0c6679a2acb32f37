/*
 * Shows the event creation form in a MudBlazor dialog for a coordinate chosen by the caller and
 * reports how it ended. Latitude and Longitude pass unchanged to the form. The form's WhenDone
 * callback closes the dialog with an OK result holding true, and its Close callback closes it as
 * cancelled.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using ZenvaVan.Shared.Translations;


namespace ZenvaVan.Frontend.Shared.Components;

public class EventCreationDialog : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((content) =>
        {
            content.OpenComponent<ZenvaVan.Frontend.Shared.Components.CreateEventForm>(2);
            content.AddComponentParameter(3, "WhenDone", (object)(System.Action)(() => Done()));
            content.AddComponentParameter(4, "Latitude", (object?)Latitude);
            content.AddComponentParameter(5, "Longitude", (object?)Longitude);
            content.AddComponentParameter(6, "Close", (object?)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Cancel));
            content.CloseComponent();
        }
        ));
        builder.CloseComponent();
    }

    /// <summary>
    /// If the caller sets no coordinates, both keep the decimal default of 0, so the form receives
    /// 0 and 0.
    /// </summary>
    [Parameter]
    public decimal Latitude { get; set; }

    [Parameter]
    public decimal Longitude { get; set; }

    /// <summary>
    /// MudBlazor cascades this in when the component is opened as a dialog, and both close methods
    /// call into it without a null check.
    /// </summary>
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
