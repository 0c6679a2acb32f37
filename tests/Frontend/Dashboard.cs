using System.Text.Json;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Authorization;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using MudBlazor;
using MudBlazor.Services;
using ZalneVio.Blazor.Shared.Services;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using ZenvaVan.Frontend.Shared;
using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// A bunit context with the library's real services registered as the dashboard host registers
/// them; the API is reached through the given handler (stubs/Api in process), behind the
/// library's AuthorizationMessageHandler. The browser's local storage is kept in memory.
/// </summary>
public class Dashboard : BunitContext
{
    public MemoryStorage Storage { get; } = new();

    // Each step goes through HTTP, Identity and PostgreSQL; bunit's one-second wait is tight on a busy machine.
    static Dashboard() => DefaultWaitTimeout = TimeSpan.FromSeconds(15);

    public Dashboard(HttpMessageHandler? api = null)
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.SetupModule("./_content/ZenvaVan.Frontend.Shared/browser.js")
            .Setup<ZalneVio.Blazor.Shared.Models.BrowserInfo>("getBrowserInfo").SetResult(new());
        Services.AddMudServices();
        Services.AddLocalization();
        Services.AddSingleton<ILocalStorageService>(Storage);
        Services.AddScoped<AuthenticationStateProvider, JwtAuthenticationStateProvider>();
        Services.AddScoped<IUserSessionService, JwtUserSessionService>();
        Services.AddScoped<IBrowserService, BrowserService>();
        Services.AddScoped<IClipboardService, ClipboardService>();
        Services.AddScoped(sp => new HttpClient(new AuthorizationMessageHandler(Storage, sp.GetRequiredService<IUserSessionService>())
        {
            InnerHandler = api ?? new HttpClientHandler()
        })
        { BaseAddress = new Uri("http://localhost/") });
        Services.AddScoped<IUserService, HttpUserService>();
        Services.AddScoped<IAdministrationService, HttpAdministrationService>();
        Services.AddScoped<IEventService, HttpEventService>();
        Services.AddScoped<IHotspotService, HttpHotspotService>();
        Services.AddScoped<IFluxService, HttpFluxService>();
        Services.AddCascadingAuthenticationState();
        // bunit's placeholders for these two refuse to authorize; the host has ASP.NET Core's own.
        Services.AddAuthorizationCore().AddSingleton<IAuthorizationService, DefaultAuthorizationService>()
            .AddSingleton<IAuthorizationPolicyProvider, DefaultAuthorizationPolicyProvider>();
    }

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    /// <summary>
    /// Signs in as the dashboard does after LoginForm: the session service keeps the token.
    /// </summary>
    public async Task SignInAsync(string email, string password)
    {
        var login = await Get<IUserService>().TryLoginAsync(new LoginRequest(email, password));
        await Get<IUserSessionService>().ProcessJWTAsync(login.Token, login.CultureString);
    }

    /// <summary>
    /// MudBlazor's providers, as the host's root holds them, so dialogs, snackbars and popovers show.
    /// </summary>
    public IRenderedComponent<MudDialogProvider> RenderProviders()
    {
        Render<MudPopoverProvider>();
        Render<MudSnackbarProvider>();
        return Render<MudDialogProvider>();
    }
}

/// <summary>Signs a dashboard in and reaches its services and texts.</summary>
static class Admin
{
    /// <summary>Signs in as the admin of the example park; returns MudBlazor's providers (the dialog provider).</summary>
    public static async Task<IRenderedComponent<MudDialogProvider>> SignInAsync(this Dashboard dashboard)
    {
        var providers = dashboard.RenderProviders();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);
        return providers;
    }

    public static string Text(this Dashboard dashboard, string key) => dashboard.Get<IStringLocalizer<AdministrativeTexts>>()[key];

    /// <summary>Clicks the button whose text is exactly the given text.</summary>
    public static Task ClickAsync<T>(this IRenderedComponent<T> cut, string text) where T : Microsoft.AspNetCore.Components.IComponent
    {
        AngleSharp.Dom.IElement button = null!;
        cut.WaitForAssertion(() => button = cut.FindAll("button").Single(b => b.TextContent.Trim() == text));
        return button.ClickAsync(new());
    }
}

/// <summary>
/// The browser's local storage, in memory.
/// </summary>
public class MemoryStorage : ILocalStorageService
{
    private readonly Dictionary<string, string> _items = new();

    public event EventHandler<ChangingEventArgs>? Changing;
    public event EventHandler<ChangedEventArgs>? Changed;

    public ValueTask ClearAsync(CancellationToken cancellationToken = default) { _items.Clear(); return ValueTask.CompletedTask; }
    public ValueTask<T?> GetItemAsync<T>(string key, CancellationToken cancellationToken = default) =>
        ValueTask.FromResult(_items.TryGetValue(key, out var value) ? JsonSerializer.Deserialize<T>(value) : default);
    public ValueTask<string?> GetItemAsStringAsync(string key, CancellationToken cancellationToken = default) =>
        ValueTask.FromResult(_items.GetValueOrDefault(key));
    public ValueTask<string?> KeyAsync(int index, CancellationToken cancellationToken = default) =>
        ValueTask.FromResult<string?>(_items.Keys.ElementAtOrDefault(index));
    public ValueTask<IEnumerable<string>> KeysAsync(CancellationToken cancellationToken = default) =>
        ValueTask.FromResult<IEnumerable<string>>(_items.Keys.ToList());
    public ValueTask<bool> ContainKeyAsync(string key, CancellationToken cancellationToken = default) =>
        ValueTask.FromResult(_items.ContainsKey(key));
    public ValueTask<int> LengthAsync(CancellationToken cancellationToken = default) => ValueTask.FromResult(_items.Count);
    public ValueTask RemoveItemAsync(string key, CancellationToken cancellationToken = default) { _items.Remove(key); return ValueTask.CompletedTask; }
    public ValueTask RemoveItemsAsync(IEnumerable<string> keys, CancellationToken cancellationToken = default)
    {
        foreach (var key in keys) _items.Remove(key);
        return ValueTask.CompletedTask;
    }
    public ValueTask SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default)
    {
        _items[key] = JsonSerializer.Serialize(data);
        return ValueTask.CompletedTask;
    }
    public ValueTask SetItemAsStringAsync(string key, string data, CancellationToken cancellationToken = default)
    {
        _items[key] = data;
        return ValueTask.CompletedTask;
    }
}
