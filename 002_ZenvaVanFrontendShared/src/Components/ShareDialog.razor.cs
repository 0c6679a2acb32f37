/*
 * Lets the user share a link to a park feature, either by copying it to the clipboard or by
 * opening WhatsApp with the link as message text. OnInitializedAsync first fetches browser info.
 * It then builds the link from the organisation's map URL, the feature type and the event or
 * hotspot id. Rendering reads both values to pick the WhatsApp URL form. A close icon in the title
 * cancels the dialog, and a style block emitted after the dialog tightens its title padding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using System.Web;
using Microsoft.Extensions.Localization;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

public class ShareDialog : ComponentBase
{
	#region Injections and Parameters
	/// <summary>
	/// since we are using the "show" method to create a Dialog in HomePage.razor.cs "Open Dialog" Method
	/// we have to use the DialogReference to pass values back to calling component.
	/// </summary>
	[CascadingParameter] MudDialogInstance MudDialog { get; set; }

    [Inject]
    public IClipboardService ClipboardService { get; set; }

    [Inject]
    public IUserSessionService sessionService { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

    [Inject]
    public IBrowserService BrowserService { get; set; }

    /// <summary>
    /// Must be set by the caller, because OnInitializedAsync reads Feature.FeatureType without a
    /// null check.
    /// </summary>
    [Parameter]
    public ZenvaVan.Frontend.Shared.Models.ParkFeature Feature { get; set; }

	[Parameter]
	public string OrgIdentifier { get; set; }


	#endregion

	/// <summary>
	/// Stays null unless FeatureType is exactly "event" or "hotspot", compared case-sensitively;
	/// for any other type, both the copy button and the WhatsApp link carry no link.
	/// </summary>
	string LinkToFeature { get; set; }

	void Cancel() => MudDialog.Close(DialogResult.Cancel());
    /// <summary>
    /// Starts as a fresh BrowserInfo so GetLink can run during the first render. Blazor performs
    /// that render when OnInitializedAsync yields at its first await, before the real browser info
    /// and the link exist.
    /// </summary>
    private BrowserInfo browserInfo { get; set; } = new BrowserInfo();

    /// <summary>
    /// SVG path markup passed to MudIconButton's Icon parameter.
    /// </summary>
    private const string CloseIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 6.41L17.59 5 12 10.59 6.41 5 5 6.41 10.59 12 5 17.59 6.41 19 12 13.41 17.59 19 19 17.59 13.41 12z\"/>";

    private const string LinkIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3.9 12c0-1.71 1.39-3.1 3.1-3.1h4V7H7c-2.76 0-5 2.24-5 5s2.24 5 5 5h4v-1.9H7c-1.71 0-3.1-1.39-3.1-3.1zM8 13h8v-2H8v2zm9-6h-4v1.9h4c1.71 0 3.1 1.39 3.1 3.1s-1.39 3.1-3.1 3.1h-4V17h4c2.76 0 5-2.24 5-5s-2.24-5-5-5z\"/>";

    private const string WhatsAppIcon = "<path d=\"M16.75 13.96c.25.13.41.2.46.3.06.11.04.61-.21 1.18-.2.56-1.24 1.1-1.7 1.12-.46.02-.47.36-2.96-.73-2.49-1.09-3.99-3.75-4.11-3.92-.12-.17-.96-1.38-.92-2.61.05-1.22.69-1.8.95-2.04.24-.26.51-.29.68-.26h.47c.15 0 .36-.06.55.45l.69 1.87c.06.13.1.28.01.44l-.27.41-.39.42c-.12.12-.26.25-.12.5.12.26.62 1.09 1.32 1.78.91.88 1.71 1.17 1.95 1.3.24.14.39.12.54-.04l.81-.94c.19-.25.35-.19.58-.11l1.67.88M12 2a10 10 0 0 1 10 10 10 10 0 0 1-10 10c-1.97 0-3.8-.57-5.35-1.55L2 22l1.55-4.65A9.969 9.969 0 0 1 2 12 10 10 0 0 1 12 2m0 2a8 8 0 0 0-8 8c0 1.72.54 3.310 1.46 4.61L4.5 19.5l2.89-.96A7.95 7.95 0 0 0 12 20a8 8 0 0 0 8-8 8 8 0 0 0-8-8z\"/>";

    protected override async Task OnInitializedAsync()
    {
		browserInfo = await BrowserService.GetBrowserInfoAsync();
        if (Feature.FeatureType == "event")
		{
            // For example, an event with id 42 gives "{map URL}/event/42"; if Event is null, the
            // null-conditional leaves the id empty, giving "{map URL}/event/".
            LinkToFeature = $"{ZenvaVan.Shared.ApiSharedConstants.GetHardcodedMapUrl(this.OrgIdentifier)}/{Feature.FeatureType}/{Feature.Event?.EventID}";
        }
        if (Feature.FeatureType == "hotspot")
        {
            LinkToFeature = $"{ZenvaVan.Shared.ApiSharedConstants.GetHardcodedMapUrl(this.OrgIdentifier)}/{Feature.FeatureType}/{Feature.Hotspot?.HotspotID}";
        }
    }

    public string GetLink()
    {
		if (browserInfo.IsMobile)
		{
            return $"whatsapp://send?text={LinkToFeature}";
        }
		return $"https://web.whatsapp.com/send?text={LinkToFeature}";
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
        {
            title.OpenComponent<MudText>(2);
            title.AddAttribute(3, "Typo", Typo.h6);
            title.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(5, _localizer["Share"].Value);
            }));
            title.CloseComponent();

            title.OpenComponent<MudIconButton>(6);
            title.AddAttribute(7, "Style", "position: absolute; top: 5px; right: 5px");
            title.AddAttribute(8, "Icon", CloseIcon);
            title.AddAttribute(9, "Size", Size.Small);
            title.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            title.CloseComponent();
        }));
        builder.AddAttribute(11, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudTooltip>(12);
            content.AddAttribute(13, "Text", _localizer["CopyLink"].Value);
            content.AddAttribute(14, "ChildContent", (RenderFragment)(tooltip =>
            {
                tooltip.OpenComponent<MudIconButton>(15);
                tooltip.AddAttribute(16, "Style", "color:#1385d6");
                tooltip.AddAttribute(17, "Icon", LinkIcon);
                // The async lambda is wrapped as a Func<Task> so the EventCallback awaits the copy
                // before it re-renders the component.
                tooltip.AddAttribute(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(async () => await ClipboardService.CopyToClipboard(LinkToFeature))));
                tooltip.AddAttribute(19, "Size", Size.Large);
                tooltip.CloseComponent();
            }));
            content.CloseComponent();

            content.OpenComponent<MudIconButton>(20);
            content.AddAttribute(21, "Style", "color:#21b833");
            content.AddAttribute(22, "Icon", WhatsAppIcon);
            // Evaluated on every render, so the href picks up the real browser info and link once
            // initialization finishes and the component re-renders.
            content.AddAttribute(23, "Href", GetLink());
            content.AddAttribute(24, "Size", Size.Large);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // Emitted after the dialog as an unscoped style element, so while this component is
        // rendered it applies to every .mud-dialog title on the page.
        builder.AddMarkupContent(25, "<style>\n    .mud-dialog .mud-dialog-title {\n        padding: 16px 24px 0px 24px;\n        margin-bottom: -5px;\n    }\n</style>");
    }
}
