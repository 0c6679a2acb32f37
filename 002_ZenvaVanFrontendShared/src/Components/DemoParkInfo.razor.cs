/*
 * Shows the organisation's map link in an alert that copies it to the clipboard, with a QRCode
 * component below. OnInitializedAsync reads the organisation identifier from the session's JWT. If
 * that throws, the session service's unauthenticated handler runs and initialisation continues.
 * The identifier is then turned into LinkToMaps through ApiSharedConstants, and browser info is
 * fetched. BuildRenderTree reads LinkToMaps on every render, so the link appears once
 * initialisation has set it and the component re-renders.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using ZalneVio.Shared.Exceptions;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DemoParkInfo : ComponentBase
    {
        /// <summary>
        /// SVG path markup passed as the MudAlert Icon parameter.
        /// </summary>
        private const string LaptopIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M20 18c1.1 0 1.99-.9 1.99-2L22 6c0-1.1-.9-2-2-2H4c-1.1 0-2 .9-2 2v10c0 1.1.9 2 2 2H0v2h24v-2h-4zM4 6h16v10H4V6z\"/>";

        [Inject]
        public IUserSessionService sessionService { get; set; } = null!;
        [Inject]
        public IClipboardService ClipboardService { get; set; } = null!;
        [Inject]
        public IBrowserService BrowserService { get; set; } = null!;
        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
        [Inject]
        IJSRuntime JS { get; set; } = default!;

        private BrowserInfo browserInfo { get; set; } = new BrowserInfo();
        private string LinkToMaps { get; set; } = null!;
        public IEnumerable<string> buildingsAddress { get; set; } = new List<string>();
        private IJSObjectReference module = null!;

        public string orgIdentifier { get; set; } = null!;

        private string _location = string.Empty;
        private string LinkToLot = string.Empty;

        /// <summary>
        /// Setting Location first passes the previous value to the JavaScript removeQR function,
        /// then stores the new value and rebuilds LinkToLot. For example, "North Gate" gives
        /// LinkToMaps + "/route/North_Gate", and null gives LinkToMaps + "/route/".
        /// </summary>
        private string Location
        {
            get => _location;
            set
            {
                module.InvokeVoidAsync("removeQR", _location);
                _location = value;
                LinkToLot = LinkToMaps + "/route/" + _location?.Replace(" ", "_");
                StateHasChanged();
            }
        }

        /// <summary>
        /// Blazor uses these literal sequence numbers to match frames between renders, so each must
        /// stay unique and unchanged when content is added or moved.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Class", "mb-4");
            builder.AddComponentParameter(2, "Typo", Typo.h5);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(4, (string)_localizer["UserEnvironment"]);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\n");

            builder.OpenComponent<MudAlert>(6);
            builder.AddComponentParameter(7, "Style", "cursor: pointer;");
            // The lambda reads LinkToMaps when clicked, so it copies the value current at that
            // moment.
            builder.AddComponentParameter(8, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ClipboardService.CopyToClipboard(LinkToMaps)));
            builder.AddComponentParameter(9, "Icon", LaptopIcon);
            builder.AddComponentParameter(10, "Severity", Severity.Normal);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(12, (string)_localizer["CopyLink"]);
                content.AddContent(13, ": ");
                content.OpenElement(14, "em");
                content.AddContent(15, LinkToMaps);
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(16, "\n");

            builder.OpenComponent<MudDivider>(17);
            builder.AddComponentParameter(18, "Class", "mt-5 mb-5");
            builder.CloseComponent();
            builder.AddMarkupContent(19, "\n");

            // QRCode receives no parameters from this component.
            builder.OpenComponent<QRCode>(20);
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                orgIdentifier = await sessionService.GetOrganisationIdentifierFromJWTOrThrowExceptionAsync();
            }
            catch (Exception)
            {
                // Any exception is handled here and the method continues, leaving orgIdentifier
                // null for the URL lookup below.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }

            LinkToMaps = ApiSharedConstants.GetHardcodedMapUrl(orgIdentifier);
            browserInfo = await BrowserService.GetBrowserInfoAsync();

            // Repeats the lookup and replaces a null result with an empty string, so after
            // initialisation the rendered link and the clipboard copy get text rather than null.
            LinkToMaps = ApiSharedConstants.GetHardcodedMapUrl(orgIdentifier) ?? "";
        }
    }
}
