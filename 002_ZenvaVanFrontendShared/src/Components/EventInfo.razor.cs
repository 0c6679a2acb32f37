/*
 * Shows a help dialog that explains events and the fields used when adding one, with all its text
 * taken from the administrative localizer. The content slot holds an introduction, a heading, and
 * a paragraph that contains a bullet list with one item for each event field. The actions slot
 * holds a single OK button. That button is the only place this component closes itself, and it
 * does so through the cascaded dialog instance, so the component must be opened through
 * MudBlazor's dialog service.
 */
using ZenvaVan.Frontend.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Translations;


namespace ZenvaVan.Frontend.Shared.Components;

public class EventInfo : ComponentBase
{
    /// <summary>
    /// Each sequence number is a constant tied to its position in this method, and Blazor's diffing
    /// uses these numbers to match frames between renders. They must never be computed at runtime,
    /// for example from a loop counter.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((content) =>
        {
            // The introduction comes from the EventsInfo key and uses body2 typography.
            content.OpenComponent<MudBlazor.MudText>(2);
            content.AddComponentParameter(3, "Typo", MudBlazor.Typo.body2);
            content.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((text) =>
            {
                text.AddContent(5, _localizer["EventsInfo"]);
            }
            ));
            content.CloseComponent();
            content.AddMarkupContent(6, "\n \n        ");
            // The mt-4 class adds a top margin that separates this heading from the introduction.
            content.OpenComponent<MudBlazor.MudText>(7);
            content.AddComponentParameter(8, "Class", "mt-4");
            content.AddComponentParameter(9, "Typo", MudBlazor.Typo.h6);
            content.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((text) =>
            {
                text.AddContent(11, _localizer["AddingEvent"]);
            }
            ));
            content.CloseComponent();
            content.AddMarkupContent(12, "\n        ");
            content.OpenComponent<MudBlazor.MudText>(13);
            content.AddComponentParameter(14, "Typo", MudBlazor.Typo.body2);
            content.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((text) =>
            {
                text.AddContent(16, _localizer["AddingEventInfo"]);
                text.AddMarkupContent(17, "\n\n            ");
                // The list is read-only and has no gutters, so it reads as plain bullet text
                // inside the paragraph.
                text.OpenComponent<MudBlazor.MudList<string>>(18);
                text.AddComponentParameter(19, "ReadOnly", true);
                text.AddComponentParameter(20, "Dense", true);
                text.AddComponentParameter(21, "Gutters", false);
                text.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((list) =>
                {
                    // There are seven items, one for each field key: name, date, times,
                    // description, is-active, repeat daily and repeat weekly. Each item has the
                    // same inline icon and its own localized Text.
                    list.OpenComponent<MudBlazor.MudListItem<string>>(23);
                    // Icon takes raw SVG path markup, not a CSS class name. Every item repeats the
                    // same string, so changing the icon means editing all seven items.
                    list.AddComponentParameter(24, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    // The cast turns the LocalizedString into a string. With the default
                    // resource-based localizer, a missing key shows the key name itself as the
                    // text.
                    list.AddComponentParameter(25, "Text", (string)(_localizer["EventNameInfo"]));
                    list.CloseComponent();
                    list.AddMarkupContent(26, "\n                ");
                    list.OpenComponent<MudBlazor.MudListItem<string>>(27);
                    list.AddComponentParameter(28, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    list.AddComponentParameter(29, "Text", (string)(_localizer["EventDateInfo"]));
                    list.CloseComponent();
                    list.AddMarkupContent(30, "\n                ");
                    list.OpenComponent<MudBlazor.MudListItem<string>>(31);
                    list.AddComponentParameter(32, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    list.AddComponentParameter(33, "Text", (string)(_localizer["EventTimesInfo"]));
                    list.CloseComponent();
                    list.AddMarkupContent(34, "\n                ");
                    list.OpenComponent<MudBlazor.MudListItem<string>>(35);
                    list.AddComponentParameter(36, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    list.AddComponentParameter(37, "Text", (string)(_localizer["EventDescriptionInfo"]));
                    list.CloseComponent();
                    list.AddMarkupContent(38, "\n                ");
                    list.OpenComponent<MudBlazor.MudListItem<string>>(39);
                    list.AddComponentParameter(40, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    list.AddComponentParameter(41, "Text", (string)(_localizer["EventIsActiveInfo"]));
                    list.CloseComponent();
                    list.AddMarkupContent(42, "\n                ");
                    list.OpenComponent<MudBlazor.MudListItem<string>>(43);
                    list.AddComponentParameter(44, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    list.AddComponentParameter(45, "Text", (string)(_localizer["EventRepeatDailyInfo"]));
                    list.CloseComponent();
                    list.AddMarkupContent(46, "\n                ");
                    list.OpenComponent<MudBlazor.MudListItem<string>>(47);
                    list.AddComponentParameter(48, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    list.AddComponentParameter(49, "Text", (string)(_localizer["EventRepeatWeeklyInfo"]));
                    list.CloseComponent();
                }
                ));
                text.CloseComponent();
            }
            ));
            content.CloseComponent();
        }
        ));
        // DialogActions is a separate slot from DialogContent, so MudDialog puts the button in its
        // action area below the content.
        builder.AddAttribute(50, "DialogActions", (Microsoft.AspNetCore.Components.RenderFragment)((actions) =>
        {
            actions.OpenComponent<MudBlazor.MudButton>(51);
            actions.AddComponentParameter(52, "Color", MudBlazor.Color.Primary);
            // Submit takes no arguments. The MouseEventArgs overload of the factory still accepts
            // it and simply ignores the click event.
            actions.AddComponentParameter(53, "OnClick", (object?)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Submit));
            actions.AddAttribute(54, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((button) =>
            {
                button.AddContent(55, _localizer["Ok"]);
            }
            ));
            actions.CloseComponent();
        }
        ));
        builder.CloseComponent();
    }
    /// <summary>
    /// MudBlazor supplies this only when the component is opened as a dialog, and Submit uses it
    /// without a check.
    /// </summary>
    [CascadingParameter]    
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    /// <summary>
    /// This closes the dialog with DialogResult.Cancel(), so a caller awaiting the result gets a
    /// cancelled result when OK is pressed, and no data is sent back.
    /// </summary>
    private void Submit()
    {
        MudDialog.Close(DialogResult.Cancel());
    }
}
