/*
 * Renders one event as an agenda row, building the MudBlazor markup by hand in BuildRenderTree.
 * The left column shows the event's start and end times. The right column is clickable and shows
 * the marker icon, the bold name, a divider and the description. A click runs IconOrnameClicked,
 * which drives the parent only through its callback parameters and keeps no marker or position
 * state of its own. While _isBusy is true, a text skeleton replaces the whole row.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;


namespace ZenvaVan.Frontend.Shared.Components;

public class EventGuestPanelItem : ComponentBase
{
    /// <summary>
    /// When true, BuildRenderTree emits only a MudSkeleton and returns before touching _event.
    /// </summary>
    private bool _isBusy;
    
    [Parameter]
    public PlainEvent _event{ get; set; }
    [Parameter]
    public EventCallback<EventMarkerPlaceArgs> ShowMarker { get; set; }
    [Parameter]
    public EventCallback<PlainEvent> DeleteMarker { get; set; }
    [Parameter]
    public bool IsMobile { get; set; }
    [Parameter]
    public EventCallback<(decimal, decimal)> CenterOnEvent { get; set; }
    [Inject]
    public IEventService eventService { get; set; }

    [Parameter]
    public EventCallback CloseMobileAgenda {  get; set; }
    [Parameter]
    public PlainEvent CurrentlyVisibleEvent {get;set;}
    [Inject]
    public NavigationManager Navigation {get;set;}
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer {get;set;}
    [Inject]
    public ISnackbar toastService {get;set;}
    [Inject]
    public IDialogService DialogService { get; set; }
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    string _errorMessage = string.Empty;
    /// <summary>
    /// Formats with the TimeSpan hours component, which runs from 0 to 23, so days are dropped:
    /// 9h05m gives "09:05" and 1.02:30:00 gives "02:30".
    /// </summary>
    private string formatTimeSpan(TimeSpan time)
    {
        return time.ToString(@"hh\:mm");
    }
    /// <summary>
    /// Yields for example "14:30 - Concert"; a null start time prints as "00:00".
    /// </summary>
    private string MakeEventTitle(PlainEvent plannedEvent)
    {
        return formatTimeSpan(plannedEvent.StartTimeUtc ?? TimeSpan.Zero) + " - " + plannedEvent.Name;
    }
    private async Task CenterOnEventAsync((decimal, decimal) latlng)
    {
        await CenterOnEvent.InvokeAsync(latlng);
    }
    /// <summary>
    /// The order matters. The marker of the event currently shown is removed first, then this
    /// event's marker is shown and centered, and the mobile agenda is closed last. A callback the
    /// parent left unbound does nothing when invoked.
    /// </summary>
    public async Task IconOrnameClicked()
    {
        if (CurrentlyVisibleEvent != null)
        {
            await DeleteMarker.InvokeAsync(CurrentlyVisibleEvent);
        }
        // The target-typed new builds EventMarkerPlaceArgs from the event's id and the event
        // itself.
        await ShowMarker.InvokeAsync(new (_event.EventID, _event));
        await CenterOnEvent.InvokeAsync((_event.Latitude, _event.Longitude));
        await CloseMobileAgenda.InvokeAsync();
    }

    /// <summary>
    /// Sequence numbers are fixed literals, so the diff can match frames across renders regardless
    /// of the branch taken.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_isBusy)
        {
            builder.OpenComponent<MudSkeleton>(0);
            builder.AddAttribute(1, "SkeletonType", SkeletonType.Text);
            builder.CloseComponent();
            return;
        }

        var plainEvent = (IPlainEvent)_event;

        builder.OpenComponent<MudGrid>(2);
        builder.AddAttribute(3, "Spacing", 0);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(5);
            grid.AddAttribute(6, "xs", 3);
            grid.AddAttribute(7, "md", 2);
            grid.AddAttribute(8, "ChildContent", (RenderFragment)(timeItem =>
            {
                timeItem.OpenComponent<MudText>(9);
                timeItem.AddAttribute(10, "Class", "ml-3");
                timeItem.AddAttribute(11, "ChildContent", (RenderFragment)(timeText =>
                {
                    // On desktop the text reads "09:00 - 10:30". On mobile the hyphen becomes
                    // empty, leaving "09:00   10:30" with two spaces. A null end time shows as
                    // "00:00".
                    timeText.AddContent(12, formatTimeSpan(plainEvent.StartTimeUtc ?? TimeSpan.Zero));
                    timeText.AddContent(13, " ");
                    timeText.AddContent(14, IsMobile ? string.Empty : "-");
                    timeText.AddContent(15, " ");
                    timeText.AddContent(16, formatTimeSpan(plainEvent.EndTimeUtc ?? TimeSpan.Zero));
                }));
                timeItem.CloseComponent();
            }));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(17);
            grid.AddAttribute(18, "xs", 9);
            grid.AddAttribute(19, "md", 10);
            grid.AddAttribute(20, "Class", "hovereffect mb-2");
            // Only the detail column is clickable; the time column has no handler.
            grid.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IconOrnameClicked));
            grid.AddAttribute(22, "ChildContent", (RenderFragment)(detailItem =>
            {
                detailItem.OpenComponent<MudStack>(23);
                detailItem.AddAttribute(24, "Class", "pa-2");
                detailItem.AddAttribute(25, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudItem>(26);
                    stack.AddAttribute(27, "Class", "d-flex");
                    stack.AddAttribute(28, "ChildContent", (RenderFragment)(header =>
                    {
                        header.OpenComponent<MudIcon>(29);
                        header.AddAttribute(30, "Class", "mr-2");
                        // Reflection looks up a public static field of Icons.Material.Filled whose
                        // name equals MarkerIconName and uses its string as the icon. If no field
                        // matches, the ?. yields null and no icon path is set.
                        header.AddAttribute(31, "Icon", typeof(Icons.Material.Filled).GetField(plainEvent.MarkerIconName)?.GetValue(null) as string);
                        header.CloseComponent();

                        header.OpenComponent<MudText>(32);
                        header.AddAttribute(33, "Class", "mr-5");
                        header.AddAttribute(34, "ChildContent", (RenderFragment)(name =>
                        {
                            name.OpenElement(35, "b");
                            // This reads _event directly, while the other fields go through
                            // plainEvent; both refer to the same object.
                            name.AddContent(36, _event.Name);
                            name.CloseElement();
                        }));
                        header.CloseComponent();
                    }));
                    stack.CloseComponent();

                    stack.OpenComponent<MudDivider>(37);
                    stack.AddAttribute(38, "Class", "mr-5");
                    stack.CloseComponent();

                    stack.OpenComponent<MudText>(39);
                    stack.AddAttribute(40, "Class", "mr-5 mb-6");
                    stack.AddAttribute(41, "ChildContent", (RenderFragment)(description =>
                    {
                        description.AddContent(42, plainEvent.Description);
                    }));
                    stack.CloseComponent();
                }));
                detailItem.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
