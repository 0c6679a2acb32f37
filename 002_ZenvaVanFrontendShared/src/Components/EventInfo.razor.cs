using ZenvaVan.Frontend.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Translations;


namespace ZenvaVan.Frontend.Shared.Components;

/// <summary>
/// Read-only help dialog. It shows, in the user's language, how to add an event and what each event
/// field means. It has one button and no input.
/// </summary>
public class EventInfo : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Blazor compares renders by these sequence numbers. Each one must stay unique and
        // unchanged within this method, so a new element needs new numbers and existing ones
        // should not be renumbered.
        __builder.OpenComponent<MudBlazor.MudDialog>(0);
        __builder.AddAttribute(1, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<MudBlazor.MudText>(2);
            __builder2.AddComponentParameter(3, "Typo", MudBlazor.Typo.body2);
            __builder2.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                // Every text comes from the AdministrativeTexts resources by key. A key with no
                // entry for the current culture shows the key name itself instead of throwing an
                // error.
                __builder3.AddContent(5, _localizer["EventsInfo"]);
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\n \n        ");
            __builder2.OpenComponent<MudBlazor.MudText>(7);
            __builder2.AddComponentParameter(8, "Class", "mt-4");
            __builder2.AddComponentParameter(9, "Typo", MudBlazor.Typo.h6);
            __builder2.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.AddContent(11, _localizer["AddingEvent"]);
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(12, "\n        ");
            __builder2.OpenComponent<MudBlazor.MudText>(13);
            __builder2.AddComponentParameter(14, "Typo", MudBlazor.Typo.body2);
            __builder2.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.AddContent(16, _localizer["AddingEventInfo"]);
                __builder3.AddMarkupContent(17, "\n\n            ");
                // The list is read-only and has no gutters, so it reads as plain bullet text
                // inside the paragraph.
                __builder3.OpenComponent<MudBlazor.MudList<string>>(18);
                __builder3.AddComponentParameter(19, "ReadOnly", true);
                __builder3.AddComponentParameter(20, "Dense", true);
                __builder3.AddComponentParameter(21, "Gutters", false);
                __builder3.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(23);
                    // Every item uses the same inline SVG markup as its icon. A change to the icon
                    // has to be made in all seven items.
                    __builder4.AddComponentParameter(24, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    // The localizer returns a LocalizedString, and the cast turns it into the
                    // string that Text expects. The items follow the order of the form fields:
                    // name, date, times, description, active, daily repeat, weekly repeat.
                    __builder4.AddComponentParameter(25, "Text", (string)(_localizer["EventNameInfo"]));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(26, "\n                ");
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(27);
                    __builder4.AddComponentParameter(28, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    __builder4.AddComponentParameter(29, "Text", (string)(_localizer["EventDateInfo"]));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(30, "\n                ");
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(31);
                    __builder4.AddComponentParameter(32, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    __builder4.AddComponentParameter(33, "Text", (string)(_localizer["EventTimesInfo"]));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(34, "\n                ");
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(35);
                    __builder4.AddComponentParameter(36, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    __builder4.AddComponentParameter(37, "Text", (string)(_localizer["EventDescriptionInfo"]));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(38, "\n                ");
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(39);
                    __builder4.AddComponentParameter(40, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    __builder4.AddComponentParameter(41, "Text", (string)(_localizer["EventIsActiveInfo"]));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(42, "\n                ");
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(43);
                    __builder4.AddComponentParameter(44, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    __builder4.AddComponentParameter(45, "Text", (string)(_localizer["EventRepeatDailyInfo"]));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(46, "\n                ");
                    __builder4.OpenComponent<MudBlazor.MudListItem<string>>(47);
                    __builder4.AddComponentParameter(48, "Icon", "<path d=\"M10 17l5-5-5-5v10z\"/><path d=\"M0 24V0h24v24H0z\" fill=\"none\"/>");
                    __builder4.AddComponentParameter(49, "Text", (string)(_localizer["EventRepeatWeeklyInfo"]));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // The only action is the OK button. Clicking it is the only way this content closes the
        // dialog.
        __builder.AddAttribute(50, "DialogActions", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<MudBlazor.MudButton>(51);
            __builder2.AddComponentParameter(52, "Color", MudBlazor.Color.Primary);
            __builder2.AddComponentParameter(53, "OnClick", (object?)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Submit));
            __builder2.AddAttribute(54, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.AddContent(55, _localizer["Ok"]);
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
    [CascadingParameter]    
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private void Submit()
    {
        MudDialog.Close(DialogResult.Cancel());
    }
}
