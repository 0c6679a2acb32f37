/*
 * Renders the compact mobile card for one event: a time range with the shared date or repeat
 * label, a cover picture, the name beside a routing icon button, and a button asking the parent
 * for more detail. The label comes from EventAdminInfoDisplay.GetEventDateString and is computed
 * once in OnInitializedAsync with the session's language. Actions are forwarded to the parent
 * through EventCallback parameters. The routing button first hides this card through
 * HideBasicMapInfo and then invokes SetRoute.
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

public class EventBasicMobileDisplay : ComponentBase
{
    [Parameter]
    public PlainEvent Event { get; set; } = default!;

    [Parameter]
    public EventCallback HideBasicMapInfo { get; set; }
    [Parameter]
    public EventCallback ShowMoreInfo { get; set; }
    [Parameter]
    public EventCallback SetRoute { get; set; }
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;
    [Inject]
    public IUserSessionService sessionService { get; set; } = default!;

    public CultureInfo currentCulture { get; set; } = CultureInfo.CurrentCulture;
    /// <summary>
    /// The parenthesised date part, built at first render as on the admin card.
    /// </summary>
    private string eventDateString { get; set; } = string.Empty;
    protected override async Task OnInitializedAsync()
    {
        // The session language replaces the CultureInfo.CurrentCulture default before the label is
        // built, so the shared helper formats day names in the user's culture.
        currentCulture = await sessionService.GetCurrentLanguageAsync();
        eventDateString = EventAdminInfoDisplay.GetEventDateString(Event, currentCulture, _localizer);
    }
    private async Task StartRouting()
    {
        // Both awaits run in order, so SetRoute starts only after the parent's HideBasicMapInfo
        // handler completes.
        await HideBasicMapInfo.InvokeAsync();
        await SetRoute.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The top-level frames are siblings with no wrapping element, so the parent's container
        // decides their layout; sequence numbers stay unique literals for diffing.
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Class", "mb-5");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(time =>
        {
            // Null start or end times display as TimeSpan.Zero, which matches the admin card's
            // format.
            time.AddContent(3, TimeSpanExtensions.FormatTimeSpan(Event.StartTimeUtc ?? TimeSpan.Zero));
            time.AddContent(4, "-");
            time.AddContent(5, TimeSpanExtensions.FormatTimeSpan(Event.EndTimeUtc ?? TimeSpan.Zero));
            time.AddMarkupContent(6, " \n    (");
            time.AddContent(7, eventDateString);
            time.AddContent(8, ")");
        }));
        builder.CloseComponent();

        // The image is added for every event, with no URL check. It fills the full width at 22% of
        // the small viewport height and is cropped to that box by ObjectFit.Cover.
        builder.OpenComponent<MudImage>(9);
        builder.AddComponentParameter(10, "Class", "rounded-t-lg");
        builder.AddComponentParameter(11, "Style", "height: 22svh; width: 100%;");
        builder.AddComponentParameter(12, "ObjectFit", ObjectFit.Cover);
        builder.AddComponentParameter(13, "Src", Event.PictureUrl);
        builder.CloseComponent();

        builder.OpenComponent<MudStack>(14);
        // A row with SpaceBetween places the name at the left edge and the routing button at the
        // right.
        builder.AddComponentParameter(15, "Row", true);
        builder.AddComponentParameter(16, "Justify", (Justify?)Justify.SpaceBetween);
        builder.AddComponentParameter(17, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<MudText>(18);
            header.AddComponentParameter(19, "Class", "ml-2 mb-2");
            header.AddComponentParameter(20, "Typo", Typo.h6);
            header.AddComponentParameter(21, "ChildContent", (RenderFragment)(name => name.AddContent(22, Event.Name)));
            header.CloseComponent();

            header.OpenComponent<MudIconButton>(23);
            header.AddComponentParameter(24, "Size", Size.Large);
            header.AddComponentParameter(25, "Class", "mr-2");
            header.AddComponentParameter(26, "Icon", "<g><rect fill=\"none\" height=\"24\" width=\"24\"/></g><g><path d=\"m21.41 10.59-7.99-8c-.78-.78-2.05-.78-2.83 0l-8.01 8c-.78.78-.78 2.05 0 2.83l8.01 8c.78.78 2.05.78 2.83 0l7.99-8c.79-.79.79-2.05 0-2.83zM13.5 14.5V12H10v3H8v-4c0-.55.45-1 1-1h4.5V7.5L17 11l-3.5 3.5z\"/></g>");
            header.AddComponentParameter(27, "Color", Color.Primary);
            header.AddComponentParameter(28, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartRouting()));
            header.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudDivider>(29);
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(30);
        builder.AddComponentParameter(31, "Class", "d-flex align-center");
        builder.AddComponentParameter(32, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudButton>(33);
            item.AddComponentParameter(34, "Variant", Variant.Text);
            item.AddComponentParameter(35, "Style", "color: gray");
            // The click only invokes ShowMoreInfo, and the parent decides what more is shown.
            item.AddComponentParameter(36, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowMoreInfo.InvokeAsync()));
            // The LocalizedString is cast to string so that its text is added as plain content.
            item.AddComponentParameter(37, "ChildContent", (RenderFragment)(label => label.AddContent(38, (string)_localizer["MoreInfo"])));
            item.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
