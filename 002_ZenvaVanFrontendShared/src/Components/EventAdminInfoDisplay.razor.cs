/*
 * Renders an administrator's card for one event: its name, a time range with a date or repeat
 * label, an optional picture, edit and delete icon buttons, and its description.
 * OnInitializedAsync builds the label once from the session's language through GetEventDateString,
 * which the mobile card also calls. Each button passes the event's EventID to the parent's
 * callback and then invokes HideMapInfo, so the parent handles the action before the info panel
 * closes. The markup is written with RenderTreeBuilder calls inside nested RenderFragment lambdas.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace ZenvaVan.Frontend.Shared.Components;

public class EventAdminInfoDisplay : ComponentBase
{
    [Parameter]
    public PlainEvent Event { get; set; } = default!;

    [Parameter]
    public EventCallback<int> HandleDelete { get; set; }
    [Parameter]
    public EventCallback<int> HandleEdit { get; set; }
    [Parameter]
    public EventCallback HideMapInfo { get; set; }
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;
    [Inject]
    public IUserSessionService sessionService { get; set; } = default!;
    [Inject]
    public IDialogService DialogService { get; set; } = default!;

    public CultureInfo currentCulture { get; set; } = CultureInfo.CurrentCulture;
    private string eventDateString { get; set; } = string.Empty;
    /// <summary>
    /// Runs once per component instance, so the label reflects the Event and language present at
    /// initialization; a later change of the Event parameter does not rebuild it.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // The session language replaces the CultureInfo.CurrentCulture default before the label is
        // formatted, so day names come out in the user's language.
        currentCulture = await sessionService.GetCurrentLanguageAsync();
        eventDateString = GetEventDateString(Event, currentCulture, _localizer);
    }

    /// <summary>
    /// The date or repeat text of an event's card, as the admin card and the mobile card show it.
    /// </summary>
    internal static string GetEventDateString(PlainEvent plainEvent, CultureInfo culture, IStringLocalizer<AdministrativeTexts> localizer)
    {
        string dayName = culture.DateTimeFormat.GetDayName(plainEvent.Date.DayOfWeek);
        // Daily is checked before weekly, so an event with both flags set shows only the localized
        // Daily text.
        if (plainEvent.RepeatsDaily)
            return localizer["Daily"].ToString();
        else if (plainEvent.RepeatsWeekly)
            return localizer["Each"].ToString() + " " + dayName;
        else
            return char.ToUpper(dayName[0]) + dayName[1..] + ' ' + plainEvent.Date.ToString("dd\\/MM");
    }

    /// <summary>
    /// Awaiting the parent's delete handler before HideMapInfo means the panel closes only after
    /// that handler's task finishes, and an exception there skips the hide.
    /// </summary>
    public async Task HandleDeleteAsync(int id)
    {
        await HandleDelete.InvokeAsync(id);
        await HideMapInfo.InvokeAsync();
    }
    public async Task HandleEditAsync(int id)
    {
        await HandleEdit.InvokeAsync(id);
        // Requests a re-render once the parent's edit handler has finished, then closes the panel
        // through HideMapInfo.
        StateHasChanged();
        await HideMapInfo.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals, one per call site, so Blazor's diff can match
        // frames across renders; added content needs new unique numbers rather than reused ones.
        builder.OpenComponent<MudPaper>(0);
        builder.AddComponentParameter(1, "Class", "mt-10 ml-10 mr-10 mb-10");
        builder.AddComponentParameter(2, "Elevation", 0);
        builder.AddComponentParameter(3, "Width", "300px");
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudText>(5);
            content.AddComponentParameter(6, "Typo", Typo.h6);
            content.AddComponentParameter(7, "ChildContent", (RenderFragment)(name => name.AddContent(8, Event.Name)));
            content.CloseComponent();

            content.OpenComponent<MudText>(9);
            content.AddComponentParameter(10, "Class", "mb-5");
            content.AddComponentParameter(11, "ChildContent", (RenderFragment)(time =>
            {
                // A missing start or end time is shown as TimeSpan.Zero rather than left out; both
                // go through FormatTimeSpan, giving 'start-end (label)'.
                time.AddContent(12, TimeSpanExtensions.FormatTimeSpan(Event.StartTimeUtc ?? TimeSpan.Zero));
                time.AddContent(13, "-");
                time.AddContent(14, TimeSpanExtensions.FormatTimeSpan(Event.EndTimeUtc ?? TimeSpan.Zero));
                time.AddMarkupContent(15, " \n        (");
                time.AddContent(16, eventDateString);
                time.AddContent(17, ")");
            }));
            content.CloseComponent();

            // The picture frame is added only when CheckForPathAfterUrl accepts PictureUrl against
            // the storage base URL; otherwise the card has no image.
            if (StringExtensions.CheckForPathAfterUrl(Event.PictureUrl, Variables.storageBaseUrl))
            {
                content.OpenComponent<MudImage>(18);
                content.AddComponentParameter(19, "Fluid", true);
                content.AddComponentParameter(20, "Src", Event.PictureUrl);
                content.CloseComponent();
            }

            content.OpenComponent<MudPaper>(21);
            content.AddComponentParameter(22, "Class", "d-flex flex-grow-1 gap-4 mt-2 mb-2");
            content.AddComponentParameter(23, "Elevation", 0);
            content.AddComponentParameter(24, "ChildContent", (RenderFragment)(buttons =>
            {
                buttons.OpenComponent<MudIconButton>(25);
                buttons.AddComponentParameter(26, "Size", Size.Large);
                buttons.AddComponentParameter(27, "Color", Color.Primary);
                buttons.AddComponentParameter(28, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3 17.25V21h3.75L17.81 9.94l-3.75-3.75L3 17.25zM20.71 7.04c.39-.39.39-1.02 0-1.41l-2.34-2.34c-.39-.39-1.02-.39-1.41 0l-1.83 1.83 3.75 3.75 1.83-1.83z\"/>");
                // The lambda reads Event.EventID when the button is clicked, not when the tree is
                // built, so it uses the Event the component holds at click time.
                buttons.AddComponentParameter(29, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleEditAsync(Event.EventID)));
                buttons.CloseComponent();

                buttons.OpenComponent<MudIconButton>(30);
                buttons.AddComponentParameter(31, "Size", Size.Large);
                buttons.AddComponentParameter(32, "Color", Color.Primary);
                buttons.AddComponentParameter(33, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zM19 4h-3.5l-1-1h-5l-1 1H5v2h14V4z\"/>");
                buttons.AddComponentParameter(34, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDeleteAsync(Event.EventID)));
                buttons.CloseComponent();
            }));
            content.CloseComponent();

            content.OpenComponent<MudDivider>(35);
            content.CloseComponent();

            content.OpenComponent<MudText>(36);
            content.AddComponentParameter(37, "Class", "mt-2");
            content.AddComponentParameter(38, "ChildContent", (RenderFragment)(description => description.AddContent(39, Event.Description)));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
