/*
 * Shows the agenda in a MudBlazor dialog, with a localized title, a close button and an
 * AgendaDisplay body. ShowMarker and DeleteMarker pass straight through to AgendaDisplay.
 * CenterOnEvent is wrapped so the dialog closes once the parent has centered on the event. Both
 * ways out close the dialog with a Cancel result.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public class AgendaDialog : ComponentBase
{
    [Parameter] public EventCallback<EventMarkerPlaceArgs> ShowMarker { get; set; }
    [Parameter] public EventCallback<PlainEvent> DeleteMarker { get; set; }
    [Parameter] public EventCallback<(decimal lat, decimal lng)> CenterOnEvent { get; set; }
    [Parameter] public PlainEvent CurrentlyVisibleEvent{ get; set; }
    [Parameter] public EventCallback<(PlainEvent, PlainEvent)> ShowEventMarker { get; set; }
    /// <summary>
    /// MudBlazor sets this when the component is shown as a dialog. Cancel and the centering
    /// handler call Close on it to end the dialog.
    /// </summary>
    [CascadingParameter] 
    private MudDialogInstance MudDialog {get; set;} = null!;

    [Inject] 
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    /// <summary>
    /// Each sequence number belongs to one fixed source position so Blazor's diff can match frames
    /// across renders. Keep them unique and unchanged when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
        {
            title.OpenComponent<MudText>(2);
            title.AddComponentParameter(3, "Typo", Typo.h5);
            title.AddComponentParameter(4, "Class", "mt-4 mb-4 ml-5");
            title.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(6, _localizer["Activities"].Value);
            }));
            title.CloseComponent();
            title.AddMarkupContent(7, "\n        ");
            title.OpenComponent<MudIconButton>(8);
            // Absolute positioning pins the close button to the title's top-right corner.
            title.AddComponentParameter(9, "Style", "position: absolute; top: 5px; right: 5px");
            title.AddComponentParameter(10, "Icon", Icons.Material.Filled.Close);
            title.AddComponentParameter(11, "Size", Size.Small);
            title.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            title.CloseComponent();
        }));
        builder.AddAttribute(13, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<AgendaDisplay>(14);
            content.AddComponentParameter(15, "ShowMarker", EventCallback.Factory.Create<EventMarkerPlaceArgs>(this, ShowMarker));
            content.AddComponentParameter(16, "DeleteMarker", EventCallback.Factory.Create<PlainEvent>(this, DeleteMarker));
            // This callback goes through CenterOnEventAndCloseDialogAsync rather than straight to
            // the parent's callback, so picking an event both moves the map and dismisses the
            // dialog.
            content.AddComponentParameter(17, "CenterOnEvent", EventCallback.Factory.Create<(decimal, decimal)>(this, CenterOnEventAndCloseDialogAsync));
            content.AddComponentParameter(18, "CurrentlyVisibleEvent", CurrentlyVisibleEvent);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    public async Task CenterOnEventAndCloseDialogAsync((decimal lat,decimal lng) latlng)
    {
        // The parent's callback is awaited first. If it throws, Close is never reached and the
        // dialog stays open.
        await CenterOnEvent.InvokeAsync(latlng);
        MudDialog.Close(DialogResult.Cancel());
    }

    private void Cancel()
    {
        MudDialog.Close(DialogResult.Cancel());
    }
}
