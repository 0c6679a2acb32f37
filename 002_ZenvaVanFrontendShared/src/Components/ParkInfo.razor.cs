/*
 * Shows the current organisation's name, its picture when the picture URL passes a storage check,
 * an alert that copies the map link, and an alert that opens a QR code dialog. OnInitializedAsync
 * raises _isBusy, then reads the organisation identifier from the JWT and the organisation from
 * the administration service. After that it builds LinkToMaps and fetches browser info before
 * clearing _isBusy. A failure at either read goes to the session service's unauthenticated
 * handler, and the method carries on. BuildRenderTree draws nothing while busy or while
 * organisation is null.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using ZalneVio.Shared.Exceptions;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class ParkInfo : ComponentBase
    {
        /// <summary>
        /// Prefix checked against organisation.PictureUrl; the picture renders only when
        /// StringExtensions.CheckForPathAfterUrl returns true for the pair.
        /// </summary>
        private const string StorageUrl = "https://media-storage.example/";
        private const string LaptopIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M20 18c1.1 0 1.99-.9 1.99-2L22 6c0-1.1-.9-2-2-2H4c-1.1 0-2 .9-2 2v10c0 1.1.9 2 2 2H0v2h24v-2h-4zM4 6h16v10H4V6z\"/>";
        private const string QRCodeIcon = "<g><rect fill=\"none\" height=\"24\" width=\"24\"/></g><g><g><path d=\"M3,11h8V3H3V11z M5,5h4v4H5V5z\"/><path d=\"M3,21h8v-8H3V21z M5,15h4v4H5V15z\"/><path d=\"M13,3v8h8V3H13z M19,9h-4V5h4V9z\"/><rect height=\"2\" width=\"2\" x=\"19\" y=\"19\"/><rect height=\"2\" width=\"2\" x=\"13\" y=\"13\"/><rect height=\"2\" width=\"2\" x=\"15\" y=\"15\"/><rect height=\"2\" width=\"2\" x=\"13\" y=\"17\"/><rect height=\"2\" width=\"2\" x=\"15\" y=\"19\"/><rect height=\"2\" width=\"2\" x=\"17\" y=\"17\"/><rect height=\"2\" width=\"2\" x=\"17\" y=\"13\"/><rect height=\"2\" width=\"2\" x=\"19\" y=\"15\"/></g></g>";

        [Inject]
        public IUserSessionService sessionService { get; set; } = null!;
        [Inject]
        public IClipboardService ClipboardService { get; set; } = null!;
        [Inject]
        public IAdministrationService administrationService { get; set; } = null!;
        [Inject]
        public IBrowserService BrowserService { get; set; } = null!;
        [Inject]
        public IDialogService DialogService { get; set; } = null!;
        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

        private BrowserInfo browserInfo { get; set; } = new BrowserInfo();
        private string LinkToMaps { get; set; } = null!;
        /// <summary>
        /// Stays null when either read in OnInitializedAsync throws before it is assigned, and that
        /// keeps the render tree empty.
        /// </summary>
        private PlainOrganisation organisation { get; set; } = null!;

        /// <summary>
        /// True from the start of OnInitializedAsync to its end. Blazor renders when the first
        /// await yields, and this flag makes that render draw nothing.
        /// </summary>
        private bool _isBusy;

        public string orgIdentifier { get; set; } = null!;

        /// <summary>
        /// Nothing is rendered while _isBusy is set or when the fetch failed, which keeps
        /// organisation.Name from being read without an organisation.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!_isBusy && organisation != null)
            {
                builder.OpenComponent<MudText>(0);
                builder.AddComponentParameter(1, "Typo", Typo.h3);
                builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
                {
                    content.AddContent(3, organisation.Name);
                }));
                builder.CloseComponent();

                if (StringExtensions.CheckForPathAfterUrl(organisation.PictureUrl, StorageUrl))
                {
                    builder.OpenComponent<MudImage>(4);
                    builder.AddComponentParameter(5, "Fluid", true);
                    builder.AddComponentParameter(6, "Src", organisation.PictureUrl);
                    builder.CloseComponent();
                }

                builder.OpenComponent<MudAlert>(7);
                builder.AddComponentParameter(8, "Class", "mt-5");
                builder.AddComponentParameter(9, "Style", "cursor: pointer;");
                // Copies LinkToMaps as it stands at click time.
                builder.AddComponentParameter(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ClipboardService.CopyToClipboard(LinkToMaps)));
                builder.AddComponentParameter(11, "Icon", LaptopIcon);
                builder.AddComponentParameter(12, "Severity", Severity.Normal);
                builder.AddAttribute(13, "ChildContent", (RenderFragment)(content =>
                {
                    content.AddContent(14, (string)_localizer["LinkToFrontend"]);
                    content.AddContent(15, ": ");
                    content.OpenElement(16, "em");
                    content.AddContent(17, LinkToMaps);
                    content.CloseElement();
                }));
                builder.CloseComponent();
                builder.AddMarkupContent(18, "\n    ");

                builder.OpenComponent<MudAlert>(19);
                builder.AddComponentParameter(20, "Class", "mt-2");
                builder.AddComponentParameter(21, "Style", "cursor: pointer;");
                // An EventCallback created with this component as receiver re-renders the
                // component after the handler finishes.
                builder.AddComponentParameter(22, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OpenQRDialogAsync()));
                builder.AddComponentParameter(23, "Icon", QRCodeIcon);
                builder.AddComponentParameter(24, "Severity", Severity.Normal);
                builder.AddAttribute(25, "ChildContent", (RenderFragment)(content =>
                {
                    content.AddContent(26, (string)_localizer["ShowQRCodeFrontend"]);
                    content.AddContent(27, ".");
                }));
                builder.CloseComponent();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            _isBusy = true;

            try
            {
                orgIdentifier = await sessionService.GetOrganisationIdentifierFromJWTOrThrowExceptionAsync();
                organisation = await administrationService.GetCurrentOrganisationInfoAsync();
            }
            catch (UnauthorizedRequestException)
            {
                // Each catch calls the same handler, whether it catches
                // UnauthorizedRequestException, ApiException or any other exception, and then
                // falls through to the lines below. If the JWT read throws,
                // GetCurrentOrganisationInfoAsync is never called.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (Exception)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }

            // Runs after a failure too, in which case orgIdentifier is still null when it is
            // passed to the URL lookup.
            LinkToMaps = ApiSharedConstants.GetHardcodedMapUrl(orgIdentifier);
            browserInfo = await BrowserService.GetBrowserInfoAsync();

            // Blazor re-renders when OnInitializedAsync completes; that render sees the flag
            // cleared and draws the content if organisation was loaded.
            _isBusy = false;
        }

        /// <summary>
        /// Shows QRDialog under a localized title, full width up to the medium size and closable
        /// with Escape. It awaits the dialog's Result, which completes when the dialog closes, then
        /// re-renders.
        /// </summary>
        private async Task OpenQRDialogAsync()
        {
            var options = new DialogOptions
            {
                FullWidth = true,
                MaxWidth = MaxWidth.Medium,
                CloseOnEscapeKey = true
            };

            var dialog = await DialogService.Show<QRDialog>(_localizer["QRCodeFrontend"], options).Result;

            StateHasChanged();
        }

        /// <summary>
        /// Opens EditOrganisationDialog without a header, passing org under the parameter name
        /// "Organisation", waits until it closes and re-renders. Nothing here fetches organisation
        /// again, so the page shows whatever that object holds afterwards.
        /// </summary>
        private async Task HandleEditAsync(PlainOrganisation org)
        {
            var parameters = new DialogParameters
            {
                { "Organisation", org }
            };

            var options = new DialogOptions { FullWidth = true, MaxWidth = MaxWidth.Medium, NoHeader = true };
            var dialog = await DialogService.Show<EditOrganisationDialog>(_localizer["UpdateOrganisation"], parameters, options).Result;

            StateHasChanged();
        }
    }
}
