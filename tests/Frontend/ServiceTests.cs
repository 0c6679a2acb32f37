using ZalneVio.Shared.Exceptions;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Exceptions;
using ZenvaVan.Shared.Models.API.Requests;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The library's Http*Service classes, behind AuthorizationMessageHandler, against stubs/Api on a
/// fresh database: the refusals that no component test reaches.
/// </summary>
[Collection("Database")]
public class ServiceTests
{
    [Fact]
    public async Task RefusalsBecomeTheServicesExceptions()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var users = dashboard.Get<IUserService>();
        var admin = dashboard.Get<IAdministrationService>();
        var events = dashboard.Get<IEventService>();
        var hotspots = dashboard.Get<IHotspotService>();
        var flux = dashboard.Get<IFluxService>();

        // No token: 401, in each service's own copy of the handling.
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => users.GetUsersAsync());
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => admin.CreateOrganisationAsync(new CreateOrganisationRequest("Camping", "", "nl-NL")));
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => events.DeleteEventAsync(1));
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => hotspots.CreateHotspotGroupAsync(new CreateHotspotGroupRequest("Sport", "", "", "", "", true)));
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => flux.GetCountryRoadsAsync());

        // 400 with the validator's message. The user and flux services' 400 are shown by the forms in AccountTests, OrganisationTests and FluxTests.
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);
        Assert.Equal("Vergeet de naam van de bezienswaardigheid niet", (await Assert.ThrowsAsync<ApiException>(() => events.CreateEventAsync(new CreateEventRequest
        { NameNL = "", Date = DateTime.UtcNow, StartTimeUtc = TimeSpan.FromHours(10), EndTimeUtc = TimeSpan.FromHours(11) }))).Message);
        Assert.Equal("Vergeet de naam van de bezienswaardighedencategorie niet",
            (await Assert.ThrowsAsync<ApiException>(() => hotspots.CreateHotspotGroupAsync(new CreateHotspotGroupRequest("", "Sports", "", "", "", true)))).Message);
        Assert.Equal("Vergeet de naam van de organisatie niet",
            (await Assert.ThrowsAsync<ApiException>(() => admin.CreateOrganisationAsync(new CreateOrganisationRequest("", "", "nl-NL")))).Message);

        // An unknown user: 404.
        await Assert.ThrowsAsync<UserNotFoundException>(() => users.GetUserAsync("onbekend"));
    }
}
