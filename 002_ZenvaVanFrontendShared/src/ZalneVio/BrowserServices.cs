/*
 * Reaches two browser features through JS interop behind interfaces. BrowserService imports a
 * JavaScript module and returns its getBrowserInfo result as BrowserInfo. ClipboardService passes
 * the given text to the browser's clipboard API.
 */
using Microsoft.JSInterop;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;

namespace ZalneVio.Blazor.Shared.Models
{
    public class BrowserInfo
    {
        public bool IsMobile { get; set; }
    }
}

namespace ZalneVio.Blazor.Shared.Services.Interfaces
{
    public interface IBrowserService
    {
        Task<BrowserInfo> GetBrowserInfoAsync();
    }

    public interface IClipboardService
    {
        Task CopyToClipboard(string text);
    }
}

namespace ZalneVio.Blazor.Shared.Services
{
    /// <summary>
    /// Tells from the browser's user agent whether it runs on a phone or tablet.
    /// </summary>
    public class BrowserService : IBrowserService
    {
        private readonly IJSRuntime _jsRuntime;

        public BrowserService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
        }

        public async Task<BrowserInfo> GetBrowserInfoAsync()
        {
            // The module is imported again on every call and disposed by await using when the
            // method returns, so no module reference outlives the call.
            await using var module = await _jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/ZenvaVan.Frontend.Shared/browser.js");
            // The JSON returned by getBrowserInfo is deserialized into BrowserInfo, of which only
            // IsMobile is kept.
            return await module.InvokeAsync<BrowserInfo>("getBrowserInfo");
        }
    }

    /// <summary>
    /// Writes text to the browser's clipboard.
    /// </summary>
    public class ClipboardService : IClipboardService
    {
        private readonly IJSRuntime _jsRuntime;

        public ClipboardService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
        }

        public async Task CopyToClipboard(string text)
        {
            // A rejected writeText promise surfaces here as a JSException thrown from the interop
            // call.
            await _jsRuntime.InvokeVoidAsync("navigator.clipboard.writeText", text);
        }
    }
}
