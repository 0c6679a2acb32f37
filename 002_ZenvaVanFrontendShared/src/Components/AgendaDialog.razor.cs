using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Dialog that shows the activities agenda and passes the marker callbacks of the parent through to
/// AgendaDisplay unchanged.
/// </summary>
public class AgendaDialog : ComponentBase
{
    [Parameter] public EventCallback<EventMarkerPlaceArgs> ShowMarker { get; set; }
    [Parameter] public EventCallback<PlainEvent> DeleteMarker { get; set; }
    [Parameter] public EventCallback<(decimal lat, decimal lng)> CenterOnEvent { get; set; }
    [Parameter] public PlainEvent CurrentlyVisibleEvent{ get; set; }
    [Parameter] public EventCallback<(PlainEvent, PlainEvent)> ShowEventMarker { get; set; }
    /// <summary>
    /// Supplied by MudBlazor only when the component is opened through the dialog service; Close
    /// fails if it is rendered any other way.
    /// </summary>
    [CascadingParameter] 
    private MudDialogInstance MudDialog {get; set;} = null!;

    [Inject] 
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudDialog>(0);
        __builder.AddAttribute(1, "TitleContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<MudText>(2);
            __builder2.AddComponentParameter(3, "Typo", Typo.h5);
            __builder2.AddComponentParameter(4, "Class", "mt-4 mb-4 ml-5");
            __builder2.AddAttribute(5, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(6, _localizer["Activities"].Value);
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(7, "\n        ");
            __builder2.OpenComponent<MudIconButton>(8);
            __builder2.AddComponentParameter(9, "Style", "position: absolute; top: 5px; right: 5px");
            __builder2.AddComponentParameter(10, "Icon", Icons.Material.Filled.Close);
            __builder2.AddComponentParameter(11, "Size", Size.Small);
            __builder2.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(13, "DialogContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<AgendaDisplay>(14);
            __builder2.AddComponentParameter(15, "ShowMarker", EventCallback.Factory.Create<EventMarkerPlaceArgs>(this, ShowMarker));
            __builder2.AddComponentParameter(16, "DeleteMarker", EventCallback.Factory.Create<PlainEvent>(this, DeleteMarker));
            // CenterOnEvent is not forwarded directly; the wrapper also closes the dialog so the
            // map behind it becomes visible.
            __builder2.AddComponentParameter(17, "CenterOnEvent", EventCallback.Factory.Create<(decimal, decimal)>(this, CenterOnEventAndCloseDialogAsync));
            __builder2.AddComponentParameter(18, "CurrentlyVisibleEvent", CurrentlyVisibleEvent);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// The parent is awaited first so centring completes before the dialog closes; the dialog
    /// result is Cancel, so callers see no Ok result.
    /// </summary>
    public async Task CenterOnEventAndCloseDialogAsync((decimal lat,decimal lng) latlng)
    {
        await CenterOnEvent.InvokeAsync(latlng);
        MudDialog.Close(DialogResult.Cancel());
    }

    private void Cancel()
    {
        MudDialog.Close(DialogResult.Cancel());
    }
}
