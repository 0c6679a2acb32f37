/*
 * Drives the library's map components against an in-process ApiServer, each test on a freshly
 * reset database and with a dashboard signed in as the example park's admin. The SuperMap test
 * records the calls into its JavaScript module and checks the park data passed to openMap and the
 * points passed to the draw functions. The other two tests check the map links in QRCode and the
 * parts a demo organisation sees. The dashboard is disposed before the ApiServer its handler
 * reaches, since using variables are disposed in reverse order.
 */
using System.Text.Json;
using Bunit;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The "Database" collection keeps these tests from running in parallel with the other tests that
/// reset the shared test database.
/// </summary>
[Collection("Database")]
public class MapTests
{
    [Fact]
    public async Task SuperMapOpensTheParkFromTheApi()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();
        // Setting up the module records every call the component makes into SuperMap.js; with
        // Dashboard's loose JS interop, calls without a set result get their default.
        var module = dashboard.JSInterop.SetupModule("./_content/ZenvaVan.Frontend.Shared/Components/SuperMap.js");

        var map = dashboard.Render<SuperMap>();
        await map.InvokeAsync(() => map.Instance.InitializeAsync());

        // Single asserts that openMap ran exactly once; its arguments are read by position, 11
        // being the buildings as one string and 12 and 13 the roads and boundary as JSON.
        var args = module.Invocations["openMap"].Single().Arguments;
        var buildings = (string)args[11]!;
        Assert.All(new[] { "Receptie", "Kavel 1", "Kavel 2", "Kavel 3", "Sanitair" }, name => Assert.Contains(name, buildings));
        var roads = JsonSerializer.Deserialize<List<PlainCountryRoad>>((string)args[12]!)!;
        Assert.Equal(new[] { "Parkweg", "Duinpad", "Bospad" }, roads.Select(r => r.Name));
        var boundary = JsonSerializer.Deserialize<List<PlainDbCoords>>((string)args[13]!)!;
        // Order sorts the "lat,lon" strings, so the four corners match in whatever order the map
        // gives them; "52.000,5.100" sorts before "52.000,5.110", and both sort before "52.005".
        Assert.Equal(new[] { "52.000,5.100", "52.000,5.110", "52.005,5.100", "52.005,5.110" },
            boundary.Select(c => $"{c.Latitude:0.000},{c.Longitude:0.000}").Order());

        // The drawn lot and road are the points the map stores; a cleared list removes them.
        await map.InvokeAsync(() => map.Instance.AddPointToPolygonAndRedrawAsync(52.001m, 5.102m));
        await map.InvokeAsync(() => map.Instance.AddPointToLineAndRedrawAsync(52.002m, 5.103m));
        // One point added gives exactly one point in the last drawCurrentPolygon call; the line is
        // checked the same way, by its longitude.
        Assert.Equal(52.001m, Assert.Single((List<PlainDbCoords>)module.Invocations["drawCurrentPolygon"].Last().Arguments[0]!).Latitude);
        Assert.Equal(5.103m, Assert.Single((List<PlainDbCoords>)module.Invocations["drawCurrentLine"].Last().Arguments[0]!).Longitude);
        await map.InvokeAsync(() => map.Instance.ClearAndRemoveCurrentPolygonAsync());
        Assert.Empty((List<PlainDbCoords>)module.Invocations["drawCurrentPolygon"].Last().Arguments[0]!);
    }

    [Fact]
    public async Task QRCodeEncodesTheMapLinks()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();

        var qr = dashboard.Render<QRCode>();

        var link = ApiSharedConstants.GetHardcodedMapUrl("example-park");
        // WaitForAssertion retries until both codes have rendered, within Dashboard's 15-second
        // wait.
        qr.WaitForAssertion(() => Assert.Equal(new[] { link, link + "/route/Kavel_1" },
            qr.FindComponents<Blazor.QRCode.QrCode>().Select(c => c.Instance.Text)));
        Assert.StartsWith("data:image/svg+xml;base64,", qr.Find("img").GetAttribute("src"));
    }

    [Fact]
    public async Task ADemoOrganisationGetsTheDemoParts()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();
        // The new organisation comes back as a token, and the next line passes it to
        // ProcessJWTAsync so that IsDemoAsync reads that session.
        var token = await dashboard.Get<IAdministrationService>().CreateOrganisationAsync(new CreateOrganisationRequest { Name = "Proefcamping", CultureString = "nl-NL" });
        await dashboard.Get<IUserSessionService>().ProcessJWTAsync(token, "nl-NL");
        Assert.True(await dashboard.Get<IUserSessionService>().IsDemoAsync());

        var alert = dashboard.Render<DemoAlert>();
        // The expected text comes through the localizer, so the check follows the resource texts
        // and not one fixed wording.
        alert.WaitForAssertion(() => Assert.Contains(dashboard.Text("UsingDemo_desktop"), alert.Find(".mud-alert").TextContent));
        var tutorial = dashboard.Render<TutorialDemo>();
        Assert.Contains("Stappenplan demo", tutorial.Markup);
        var info = dashboard.Render<DemoParkInfo>();
        info.WaitForAssertion(() => Assert.Contains(ApiSharedConstants.GetHardcodedMapUrl("Proefcamping"), info.Find("em").TextContent));
    }
}
