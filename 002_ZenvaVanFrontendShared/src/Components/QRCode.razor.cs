/*
 * Shows two QR codes side by side: one for the organisation's general map link and one for a route
 * to a building chosen from an autocomplete. Initialization imports a JavaScript module, reads the
 * organisation identifier from the session, builds the map URL and loads the sorted location names
 * that the autocomplete searches. Picking a location goes through the Location setter. The setter
 * calls the module's "removeQR" with the previous location, rebuilds the route link and asks for a
 * rerender. Neither QR section renders anything until the map URL is non-blank.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;

namespace ZenvaVan.Frontend.Shared.Components
{
    /// <summary>
    /// The render tree is built by hand with fixed sequence numbers at each call site, as Blazor's
    /// diffing expects. Each RenderFragment restarts its own numbering.
    /// </summary>
    public class QRCode : ComponentBase
    {
        /// <summary>
        /// Assigned in OnInitializedAsync before LinkToMaps, so the autocomplete that drives the
        /// Location setter only renders once the module exists.
        /// </summary>
        private IJSObjectReference module = default!;
        /// <summary>
        /// Holds the current location and is also the ElementId of the specific QR code, so the
        /// next setter call can pass the old value to "removeQR".
        /// </summary>
        private string _location = string.Empty;

        /// <summary>
        /// Derived only in the Location setter. For example, map URL M and location "Main Hall"
        /// give "M/route/Main_Hall".
        /// </summary>
        private string LinkToLot = string.Empty;
        private BrowserInfo browserInfo { get; set; } = new BrowserInfo();
        /// <summary>
        /// Built from deferred OrderBy/Select calls, so each enumeration (every search,
        /// FirstOrDefault) re-runs the sort over the loaded locations.
        /// </summary>
        public IEnumerable<string> buildingsAddress { get; set; } = new List<string>();
        [Inject] private IJSRuntime JS { get; set; } = default!;

        private string Location
        {
            get => _location;
            set
            {
                // Runs before the field is overwritten, so the JavaScript side receives the
                // previous location. The returned task is not awaited, so the setter continues at
                // once.
                module.InvokeVoidAsync("removeQR", _location);
                _location = value;
                // With a null value the null-conditional Replace yields null, which concatenates
                // as empty, giving LinkToMaps + "/route/". The render then still hides the
                // specific QR because _location is blank.
                LinkToLot = LinkToMaps + "/route/" + _location?.Replace(" ", "_");
                // The setter runs both from OnInitializedAsync and from the autocomplete callback,
                // so it requests the rerender itself.
                StateHasChanged();
            }
        }
        /// <summary>
        /// Becomes the ElementId of the general QR code. It stays null if the identifier lookup
        /// throws.
        /// </summary>
        public string? orgIdentifier { get; set; }

        [Inject] public IClipboardService ClipboardService { get; set; } = default!;
        [Inject] public IUserSessionService sessionService { get; set; } = default!;
        [Inject] public IBrowserService BrowserService { get; set; } = default!;
        [Inject] public IHotspotService hotspotService { get; set; } = default!;
        [Inject] public IDialogService DialogService { get; set; } = default!;
        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;
        /// <summary>
        /// Left unset until OnInitializedAsync. Both render methods check it for blankness, so a
        /// render before initialization finishes shows nothing.
        /// </summary>
        public string LinkToMaps { get; set; }

        /// <summary>
        /// Two grid items with xs 12 and lg 6 stack on small screens and sit side by side on large
        /// ones. The method groups are cast to RenderFragment so they render as child content.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(2);
                grid.AddComponentParameter(3, "xs", 12);
                grid.AddComponentParameter(4, "lg", 6);
                grid.AddComponentParameter(5, "ChildContent", (RenderFragment)RenderGeneralQRCode);
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(6);
                grid.AddComponentParameter(7, "xs", 12);
                grid.AddComponentParameter(8, "lg", 6);
                grid.AddComponentParameter(9, "ChildContent", (RenderFragment)RenderSpecificQRCode);
                grid.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderGeneralQRCode(RenderTreeBuilder builder)
        {
            // Guard for renders that happen while OnInitializedAsync is still awaiting, and for a
            // blank map URL.
            if (string.IsNullOrWhiteSpace(LinkToMaps))
            {
                return;
            }

            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "Justify", Justify.Center);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudItem>(3);
                content.AddComponentParameter(4, "xs", 12);
                content.AddComponentParameter(5, "Class", "d-flex justify-center");
                content.AddComponentParameter(6, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudText>(7);
                    item.AddComponentParameter(8, "Typo", Typo.h5);
                    item.AddComponentParameter(9, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(10, _localizer["GeneralQRCode"].Value);
                    }));
                    item.CloseComponent();
                }));
                content.CloseComponent();

                content.OpenComponent<MudItem>(11);
                content.AddComponentParameter(12, "xs", 12);
                content.AddComponentParameter(13, "Class", "d-flex justify-center");
                content.AddComponentParameter(14, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudTooltip>(15);
                    item.AddComponentParameter(16, "Text", _localizer["SaveQRCode"].Value);
                    item.AddComponentParameter(17, "ChildContent", (RenderFragment)(tooltip =>
                    {
                        // The QR encodes the full map link and uses the organisation identifier,
                        // or "" when it is missing, as its element id.
                        tooltip.OpenComponent<Blazor.QRCode.QrCode>(18);
                        tooltip.AddComponentParameter(19, "ElementId", orgIdentifier ?? "");
                        tooltip.AddComponentParameter(20, "Text", LinkToMaps ?? "");
                        tooltip.CloseComponent();
                    }));
                    item.CloseComponent();
                }));
                content.CloseComponent();

                content.OpenComponent<MudGrid>(21);
                content.AddComponentParameter(22, "Spacing", 0);
                content.AddComponentParameter(23, "Justify", Justify.Center);
                content.AddComponentParameter(24, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<MudItem>(25);
                    row.AddComponentParameter(26, "xs", 10);
                    row.AddComponentParameter(27, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudLink>(28);
                        item.AddComponentParameter(29, "Class", "mx-4");
                        item.AddComponentParameter(30, "Typo", Typo.body1);
                        item.AddComponentParameter(31, "Href", LinkToMaps);
                        item.AddComponentParameter(32, "Style", "cursor: pointer;");
                        item.AddComponentParameter(33, "ChildContent", (RenderFragment)(link =>
                        {
                            // Only the visible text is shortened. Href and the copy button use the
                            // full link.
                            link.AddContent(34, ShortenLinkString(LinkToMaps));
                        }));
                        item.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<MudItem>(35);
                    row.AddComponentParameter(36, "xs", 1);
                    row.AddComponentParameter(37, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudIconButton>(38);
                        item.AddComponentParameter(39, "Icon", Icons.Material.Filled.ContentCopy);
                        // The lambda reads LinkToMaps at click time, not at render time.
                        item.AddComponentParameter(40, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClipboardService.CopyToClipboard(LinkToMaps)));
                        item.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderSpecificQRCode(RenderTreeBuilder builder)
        {
            if (string.IsNullOrWhiteSpace(LinkToMaps))
            {
                return;
            }

            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "Justify", Justify.Center);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudItem>(3);
                content.AddComponentParameter(4, "xs", 12);
                content.AddComponentParameter(5, "Class", "d-flex justify-center");
                content.AddComponentParameter(6, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudText>(7);
                    item.AddComponentParameter(8, "Typo", Typo.h5);
                    item.AddComponentParameter(9, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(10, _localizer["SpecificQRCode"].Value);
                    }));
                    item.CloseComponent();
                }));
                content.CloseComponent();

                content.OpenComponent<MudItem>(11);
                content.AddComponentParameter(12, "xs", 12);
                content.AddComponentParameter(13, "Class", "d-flex justify-center");
                content.AddComponentParameter(14, "ChildContent", (RenderFragment)(item =>
                {
                    // LinkToLot is never blank once the setter has run, since it always contains
                    // "/route/". In practice the _location check decides whether the QR appears.
                    if (!string.IsNullOrWhiteSpace(LinkToLot) && !string.IsNullOrWhiteSpace(_location))
                    {
                        item.OpenComponent<MudTooltip>(15);
                        item.AddComponentParameter(16, "Text", _localizer["SaveQRCode"].Value);
                        item.AddComponentParameter(17, "ChildContent", (RenderFragment)(tooltip =>
                        {
                            tooltip.OpenComponent<Blazor.QRCode.QrCode>(18);
                            tooltip.AddComponentParameter(19, "ElementId", _location ?? "");
                            tooltip.AddComponentParameter(20, "Text", LinkToLot ?? "");
                            tooltip.CloseComponent();
                        }));
                        item.CloseComponent();
                    }
                }));
                content.CloseComponent();

                // The link and copy row for the route is omitted entirely when no location is
                // selected.
                if (!string.IsNullOrWhiteSpace(_location))
                {
                    content.OpenComponent<MudGrid>(21);
                    content.AddComponentParameter(22, "Spacing", 0);
                    content.AddComponentParameter(23, "Justify", Justify.Center);
                    content.AddComponentParameter(24, "ChildContent", (RenderFragment)(row =>
                    {
                        row.OpenComponent<MudItem>(25);
                        row.AddComponentParameter(26, "Class", "mx-2");
                        row.AddComponentParameter(27, "xs", 10);
                        row.AddComponentParameter(28, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<MudLink>(29);
                            item.AddComponentParameter(30, "Typo", Typo.body1);
                            item.AddComponentParameter(31, "Href", LinkToLot);
                            item.AddComponentParameter(32, "Style", "cursor: pointer;");
                            item.AddComponentParameter(33, "ChildContent", (RenderFragment)(link =>
                            {
                                link.AddContent(34, ShortenLinkString(LinkToLot));
                            }));
                            item.CloseComponent();
                        }));
                        row.CloseComponent();

                        row.OpenComponent<MudItem>(35);
                        row.AddComponentParameter(36, "xs", 1);
                        row.AddComponentParameter(37, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<MudIconButton>(38);
                            item.AddComponentParameter(39, "Icon", Icons.Material.Filled.ContentCopy);
                            item.AddComponentParameter(40, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClipboardService.CopyToClipboard(LinkToLot)));
                            item.CloseComponent();
                        }));
                        row.CloseComponent();
                    }));
                    content.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // The autocomplete sits after the grid, outside it, but still behind the LinkToMaps
            // guard at the top of this method.
            builder.OpenComponent<MudAutocomplete<string>>(41);
            builder.AddComponentParameter(42, "Label", "Locatie");
            builder.AddComponentParameter(43, "SearchFunc", new System.Func<string, CancellationToken, Task<IEnumerable<string>>>(SearchLocationAsync));
            builder.AddComponentParameter(44, "ResetValueOnEmptyText", true);
            builder.AddComponentParameter(45, "CoerceText", true);
            builder.AddComponentParameter(46, "AdornmentIcon", Icons.Material.Filled.Search);
            builder.AddComponentParameter(47, "Value", Location);
            // Routing the value through the property, instead of the field, is what triggers the
            // QR removal, link rebuild and rerender.
            builder.AddComponentParameter(48, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { Location = value; }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Filters synchronously and wraps the result in a completed task. Empty input yields a
        /// one-item list holding the localized prompt. Other input keeps non-blank names containing
        /// it case-insensitively, so "hall" matches "Main Hall" and "HALLWAY".
        /// </summary>
        private Task<IEnumerable<string>> SearchLocationAsync(string inputValue, CancellationToken token)
        {
            if (string.IsNullOrEmpty(inputValue))
            {
                return Task.FromResult(Enumerable.Repeat(_localizer["ChooseLocation"].ToString(), 1));
            }

            return Task.FromResult(buildingsAddress.Where(x =>
                !string.IsNullOrWhiteSpace(x) && x.Contains(inputValue, System.StringComparison.InvariantCultureIgnoreCase)));
        }

        protected override async Task OnInitializedAsync()
        {
            // The module has to exist before Location is set at the end of this method, because
            // the setter calls into it.
            module = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/ZenvaVan.Frontend.Shared/Components/QRDialog.js");

            try
            {
                // On any exception the session's unauthenticated handler runs and execution
                // continues, leaving orgIdentifier at its previous value (null on the first pass).
                orgIdentifier = await sessionService.GetOrganisationIdentifierFromJWTOrThrowExceptionAsync();
            }
            catch (System.Exception)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }

            // The identifier may be null here if the lookup failed.
            LinkToMaps = ZenvaVan.Shared.ApiSharedConstants.GetHardcodedMapUrl(orgIdentifier);
            browserInfo = await BrowserService.GetBrowserInfoAsync();

            // The module import and the identifier lookup run again with the same arguments,
            // replacing the values set above.
            module = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/ZenvaVan.Frontend.Shared/Components/QRDialog.js");


            try
            {
                orgIdentifier = await sessionService.GetOrganisationIdentifierFromJWTOrThrowExceptionAsync();
            }
            catch (System.Exception)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }

            // The ?? "" keeps LinkToMaps non-null. A null or blank URL leaves both QR sections
            // hidden.
            LinkToMaps = ZenvaVan.Shared.ApiSharedConstants.GetHardcodedMapUrl(orgIdentifier) ?? "";
            // The map locations supply the names the autocomplete filters.
            var buildings = (await hotspotService.GetMapInfoAsync()).MapLocations;
            // Only the Name of each location is kept, in ascending order. Empty or duplicate names
            // pass through unchanged.
            buildingsAddress = buildings.OrderBy(x => x.Name).Select(x => x.Name);
            // Preselects the first name alphabetically. With no locations, FirstOrDefault gives
            // null, which the setter turns into an unselected state. The "!" only silences the
            // nullability warning.
            Location = buildingsAddress.FirstOrDefault()!;
        }

        /// <summary>
        /// The length check uses "&lt;", so a string exactly at the limit is still cut to the same
        /// length and gets "..." appended. Shorter strings are returned unchanged. Callers pass
        /// only LinkToMaps, which is checked for blankness first, and LinkToLot.
        /// </summary>
        private string ShortenLinkString(string s)
        {
            if (Enumerable.Count(s) < ApiSharedConstants.MAX_DISPLAYED_LINK_CHARACTERS)
            {
                return s;
            }

            return s.Substring(0, ApiSharedConstants.MAX_DISPLAYED_LINK_CHARACTERS) + "...";
        }
    }
}
