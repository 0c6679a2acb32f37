/*
 * Renders one planned activity as a row: a display child on the left, edit and delete icon buttons
 * on the right, and then a style block. Coordinates picked in the EventPanelDisplay child travel
 * up through CenterOnEventAsync to the parent's CenterOnEvent callback. Edit and delete each open
 * a MudBlazor dialog that receives the activity under the key "Event", and then wait for the
 * dialog to close. After a confirmed dialog the component asks the parent, in this order, to
 * reload the events for a date, close the map and reload the map. A cancelled dialog only
 * re-renders this item.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Components;

public class EventPanelItem : ComponentBase
{
    private bool _isBusy;
    private string _errorMessage = string.Empty;

    [Parameter]
    public PlainEventExpanded _event { get; set; }

    [Inject]
    public IEventService eventService { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }
    [Inject]
    public NavigationManager Navigation { get; set; }

    [Inject]
    public ISnackbar toastService { get; set; }
    [Inject]
    public IDialogService DialogService { get; set; }

    [Parameter] public Action WhenDone { get; set; }

    [Parameter] public EventCallback<DateTime> ReloadEvents { get; set; }
    [Parameter] public EventCallback ReloadMap { get; set; }
    [Parameter] public EventCallback CloseMap { get; set; }
    [Parameter] public EventCallback<(decimal lat, decimal lng)> CenterOnEvent { get; set; }
    [Parameter] public DateTime? Date { get; set; }

    public bool defaultIsDisabled { get; set; } = false;

    /// <summary>
    /// A missing start time counts as TimeSpan.Zero, so the title still begins with a formatted
    /// time. It is followed by " - " and the DutchText of NameTranslation.
    /// </summary>
    private string MakeEventTitle(PlainEventExpanded plannedEvent)
    {
        return (plannedEvent.StartTimeUtc ?? TimeSpan.Zero).FormatTimeSpan() + " - " + plannedEvent.NameTranslation.DutchText;
    }

    private async Task HandleDeleteAsync(PlainEventExpanded plannedEvent)
    {

        var parameters = new DialogParameters();
        parameters.Add("Event", plannedEvent);

        // The dialog title is looked up in the localizer under the key "DeleteActivity". The await
        // on Result holds this handler until the dialog closes.
        var dialogReference = await DialogService.Show<DeleteEventDialog>(_localizer["DeleteActivity"], parameters, new DialogOptions()
        {
            FullWidth = true,
            MaxWidth = MaxWidth.ExtraLarge
        }).Result;

        //Only reload when executed properly, i.e. not cancelled.
        if (!dialogReference.Canceled)
        {
            // The list is reloaded for the deleted activity's own date. Then the map is closed and
            // reloaded, and each callback is awaited before the next one starts.
            await ReloadEvents.InvokeAsync(plannedEvent.Date);
            await CloseMap.InvokeAsync();
            await ReloadMap.InvokeAsync();
        }
        // This runs for both confirmed and cancelled dialogs, so the item always re-renders after
        // the dialog closes.
        StateHasChanged();
    }

    private async Task HandleEditAsync(PlainEventExpanded plannedEvent)
    {
        var parameters = new DialogParameters();
        parameters.Add("Event", plannedEvent);

        // NoHeader hides MudBlazor's dialog title bar for the edit dialog, unlike the delete
        // dialog, which keeps its header.
        var dialogReference = await DialogService.Show<EditEventDialog>(_localizer["EditActivity"], parameters, new DialogOptions()
        {
            FullWidth = true,
            MaxWidth = MaxWidth.ExtraLarge,
            NoHeader = true
        }).Result;

        //Only reload when executed properly, i.e. not cancelled.
        if (!dialogReference.Canceled)
        {
            // A Date supplied by the parent takes priority over the activity's date. Only when
            // Date is null does the reload fall back to plannedEvent.Date, so a parent that shows
            // one fixed day reloads that day after the edit.
            if (Date != null)
                await ReloadEvents.InvokeAsync(Date.Value);
            else
                await ReloadEvents.InvokeAsync(plannedEvent.Date);
            await CloseMap.InvokeAsync();
            await ReloadMap.InvokeAsync();


        }

        StateHasChanged();
    }

    /// <summary>
    /// Wrapping the parent callback here gives the child a callback whose receiver is this
    /// component. The coordinate tuple is passed on unchanged.
    /// </summary>
    private async Task CenterOnEventAsync((decimal lat, decimal lng) latlng)
    {
        await CenterOnEvent.InvokeAsync(latlng);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // There is no null guard here: _event is handed straight to the display child and to both
        // button handlers.
        builder.OpenComponent<MudGrid>(0);
        builder.AddAttribute(1, "Class", "flex_container");
        builder.AddAttribute(2, "Style", "width: 100%;");
        builder.AddAttribute(3, "Justify", Justify.Center);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<MudItem>(5);
            gridBuilder.AddAttribute(6, "Class", "flex_item_left");
            gridBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(displayBuilder =>
            {
                displayBuilder.OpenComponent<EventPanelDisplay>(8);
                displayBuilder.AddAttribute(9, "_event", _event);
                displayBuilder.AddAttribute(10, "CenterOnEvent",
                    EventCallback.Factory.Create<(decimal lat, decimal lng)>(this, new Func<(decimal lat, decimal lng), Task>(CenterOnEventAsync)));
                displayBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(11, "\n    ");
            gridBuilder.OpenComponent<MudItem>(12);
            gridBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.OpenComponent<MudIconButton>(14);
                buttonBuilder.AddAttribute(15, "Size", Size.Medium);
                buttonBuilder.AddAttribute(16, "Icon", Icons.Material.Filled.Edit);
                buttonBuilder.AddAttribute(17, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleEditAsync(_event)));
                buttonBuilder.AddAttribute(18, "Disabled", _isBusy);
                buttonBuilder.CloseComponent();
                buttonBuilder.AddMarkupContent(19, "\n        ");
                buttonBuilder.OpenComponent<MudIconButton>(20);
                buttonBuilder.AddAttribute(21, "Size", Size.Medium);
                buttonBuilder.AddAttribute(22, "Icon", Icons.Material.Filled.Delete);
                buttonBuilder.AddAttribute(23, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDeleteAsync(_event)));
                buttonBuilder.AddAttribute(24, "Disabled", _isBusy);
                buttonBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(25, "\n\n");
        // Because this is a plain style element, its rules apply to the whole document while this
        // item is rendered. The square-corner rule therefore reaches every MudIconButton on the
        // page, not only the two buttons here.
        builder.AddMarkupContent(26,
            "<style>\n" +
            "    .flex_container {\n" +
            "        display: flex;\n" +
            "        width: 100%;\n" +
            "    }\n\n" +
            "    .flex_item_left {\n" +
            "        flex: 1;\n" +
            "    }\n\n" +
            "    .mud-icon-button {\n" +
            "        border-radius: 0%;\n" +
            "    }\n" +
            "</style>");
    }
}
