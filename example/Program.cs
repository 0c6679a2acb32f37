using Blazored.LocalStorage;
using Example.Components;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor.Services;
using ZalneVio.Blazor.Shared.Services;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using ZalneVio.Shared.Models.Enums;
using ZenvaVan.Frontend.Shared;
using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;

// The dashboard host of the library: its own login page is where a signed-out user is sent.
ApiSharedConstants.TypeOfApplication = TypeOfApplication.Dashboard;

var builder = WebApplication.CreateBuilder(args);
// Serves the library's and MudBlazor's _content files when run from the build output in any environment.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
builder.Services.AddBlazoredLocalStorage();
builder.Services.AddLocalization();
builder.Services.AddAuthorizationCore();
builder.Services.AddCascadingAuthenticationState();

// Scoped: one browser's local storage, session and API client per circuit.
builder.Services.AddScoped<AuthenticationStateProvider, JwtAuthenticationStateProvider>();
builder.Services.AddScoped<IUserSessionService, JwtUserSessionService>();
builder.Services.AddScoped<IBrowserService, BrowserService>();
builder.Services.AddScoped<IClipboardService, ClipboardService>();
builder.Services.AddScoped(sp => new HttpClient(new AuthorizationMessageHandler(
        sp.GetRequiredService<ILocalStorageService>(), sp.GetRequiredService<IUserSessionService>()) { InnerHandler = new HttpClientHandler() })
    { BaseAddress = new Uri(builder.Configuration[ApiSharedConstants.API_URL_NAME]!) });
builder.Services.AddScoped<IUserService, HttpUserService>();
builder.Services.AddScoped<IAdministrationService, HttpAdministrationService>();
builder.Services.AddScoped<IEventService, HttpEventService>();
builder.Services.AddScoped<IHotspotService, HttpHotspotService>();
builder.Services.AddScoped<IFluxService, HttpFluxService>();

var app = builder.Build();

// The language the library keeps in local storage reaches the server as the culture cookie (App.razor).
app.UseRequestLocalization(o => o.AddSupportedCultures(ApiSharedConstants.supportedCultures.Select(c => c.Name).ToArray())
    .AddSupportedUICultures(ApiSharedConstants.supportedCultures.Select(c => c.Name).ToArray())
    .SetDefaultCulture(ApiSharedConstants.DefaultCulture.Name));
// An unknown address gets the app shell, whose router shows the library's PageNotFound.
app.UseStatusCodePagesWithReExecute("/authentication/login", createScopeForStatusCodePages: true);
app.UseStaticFiles();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

app.Run();
