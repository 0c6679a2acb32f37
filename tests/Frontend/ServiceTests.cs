using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using ZalneVio.Shared.Exceptions;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Exceptions;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The library's Http*Service classes, behind AuthorizationMessageHandler, against stubs/Api on a
/// fresh database: each service's jobs end to end, then its error paths.
/// </summary>
[Collection("Database")]
public class ServiceTests
{
    /// <summary>A picked file as the browser hands it over.</summary>
    class PickedFile(string name, string contentType = "image/png") : IBrowserFile
    {
        static readonly byte[] Bytes = [0x89, 0x50, 0x4E, 0x47];
        public string Name => name;
        public DateTimeOffset LastModified => DateTimeOffset.Now;
        public long Size => Bytes.Length;
        public string ContentType => contentType;
        public Stream OpenReadStream(long maxAllowedSize = 512000, CancellationToken cancellationToken = default) => new MemoryStream(Bytes);
    }

    [Fact]
    public async Task UserRegistersThenKeepsTheirOwnAccount()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var users = dashboard.Get<IUserService>();
        var session = dashboard.Get<IUserSessionService>();

        Assert.True(await users.TryRegisterAsync(new RegisterRequest("Anna", "de Vries", "nl-NL", "anna@park.test", "Kampeer!1", "Kampeer!1",
            ["Camping Noord", "Camping Zuid"], true, true)));
        await dashboard.SignInAsync("anna@park.test", "Kampeer!1");
        var orgs = (await users.GetOrganisationsAsync()).ToList();
        Assert.Equal(["Camping Noord", "Camping Zuid"], orgs.Select(o => o.Name));
        Assert.All(orgs, o => Assert.True(o.IsDemo));
        Assert.True(await session.IsDemoAsync());
        Assert.False(await session.IsAdminAsync());
        Assert.Equal(orgs[0].OrganisationID, await session.GetOrganisationIDOrThrowExceptionAsync());

        var switched = await users.ChangeUserOrganisationAsync(orgs[1].OrganisationID);
        await session.ProcessJWTAsync(switched.Token, switched.CultureString);
        Assert.Equal(orgs[1].OrganisationID, await session.GetOrganisationIDOrThrowExceptionAsync());
        Assert.Equal(2, (await session.GetAssignedOrganisationsAsync()).Count());

        Assert.Equal("nl-NL", await users.GetUserCultureAsync());
        await users.UpdateUserCultureAsync("en-GB");
        Assert.Equal("en-GB", await users.GetUserCultureAsync());

        var renamed = await users.ChangeUserInfoAsync(new UpdateUserInfoRequest("Anneke", "Jansen", "anneke@park.test"));
        Assert.Equal("en-GB", renamed.CultureString);
        await session.ProcessJWTAsync(renamed.Token, renamed.CultureString);
        var user = (await dashboard.Get<AuthenticationStateProvider>().GetAuthenticationStateAsync()).User;
        Assert.Equal(("Anneke", "Jansen", "anneke@park.test"), (user.FindFirst("GivenName")!.Value, user.FindFirst("Surname")!.Value, user.FindFirst("Email")!.Value));

        await users.ChangePasswordAsync(new ChangePasswordRequest("Kampeer!1", "Kampeer!2", "Kampeer!2"));
        await dashboard.SignInAsync("anneke@park.test", "Kampeer!2");
        Assert.Equal(orgs[1].OrganisationID, await session.GetOrganisationIDOrThrowExceptionAsync());
    }

    [Fact]
    public async Task AdminAddsReadsAndDeletesUsers()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var users = dashboard.Get<IUserService>();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);
        Assert.True(await dashboard.Get<IUserSessionService>().IsAdminAsync());

        var park = Assert.Single(await users.GetOrganisationsAsync());
        Assert.Equal("example-park", park.Identifier);
        Assert.True(await users.TryAddUserAsync(new AddUserRequest("Piet", "Bakker", "piet@park.test", false, [park], "Kampeer!3", "Kampeer!3")));
        var listed = (await users.GetUsersAsync()).ToList();
        Assert.Equal([ApiServer.AdminEmail, "piet@park.test"], listed.Select(u => u.Email));
        var piet = await users.GetUserAsync(listed[1].Id);
        Assert.Equal(("piet@park.test", false), (piet.Email, piet.IsAdmin));

        await users.DeleteUserAsync(piet.Id);
        Assert.Equal([ApiServer.AdminEmail], (await users.GetUsersAsync()).Select(u => u.Email));
        await Assert.ThrowsAsync<UserNotFoundException>(() => users.GetUserAsync(piet.Id));
    }

    [Fact]
    public async Task AdministrationServiceRunsAnOrganisation()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var admin = dashboard.Get<IAdministrationService>();
        var session = dashboard.Get<IUserSessionService>();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);
        var parkID = await session.GetOrganisationIDOrThrowExceptionAsync();

        var jwt = await admin.CreateOrganisationAsync(new CreateOrganisationRequest("Camping Test", "", "en-GB"));
        await session.ProcessJWTAsync(jwt, "nl-NL");
        var org = await admin.GetCurrentOrganisationInfoAsync();
        Assert.Equal(("Camping Test", true, "en-GB"), (org.Name, org.IsDemo, org.CultureString));
        Assert.Equal(org.OrganisationID, await session.GetOrganisationIDOrThrowExceptionAsync());
        Assert.Equal("Camping Test", await admin.GetOrganisationNameAsync());
        Assert.Equal([parkID, org.OrganisationID], (await admin.GetOrganisationsAsync()).Select(o => o.OrganisationID));

        // As EditOrganisationForm builds it from the organisation read back.
        var read = await admin.GetOrganisationAsync(org.OrganisationID);
        await admin.UpdateOrganisationAsync(new UpdateOrganisationRequest(read.OrganisationID, read.Name, false, read.SentUpgradeRequest, read.CultureString,
            "Bosweg 1", "7731 AA", "Ommen", "factuur@ommen.test", "info@ommen.test", "0529-123456", 120, 52.5m, 6.4m, read.MinimumZoom, read.MaximumZoom,
            read.DefaultZoom, true, read.MapRotationEnabled));
        read = await admin.GetOrganisationAsync(org.OrganisationID);
        Assert.Equal((false, true, "Ommen", 120, 52.5m), (read.IsDemo, read.EvtaraEnabled, read.CampingCity, read.NumberOfLots, read.CentreCoords.Latitude));
        // A user's own update keeps the admin's flags.
        await admin.UpdateOrganisationByUserAsync(new UpdateOrganisationRequest(read.OrganisationID, "Camping Ommen", true, false, read.CultureString,
            read.CampingStreet, read.CampingPostalCode, read.CampingCity, read.EmailInvoice, read.EmailContact, read.PhoneNumber, read.NumberOfLots,
            52.5m, 6.4m, read.MinimumZoom, read.MaximumZoom, read.DefaultZoom, false, false));
        read = await admin.GetCurrentOrganisationInfoAsync();
        Assert.Equal(("Camping Ommen", false, true), (read.Name, read.IsDemo, read.EvtaraEnabled));

        Assert.True(await admin.UploadOrganisationLogoAsync(new PickedFile("logo.png")));
        Assert.True(await admin.UploadOrganisationMapImageAsync(new PickedFile("kaart.png")));
        Assert.True(await admin.UploadOrganisationLogoAsync(parkID, new PickedFile("park logo.png")));
        Assert.True(await admin.UploadOrganisationMapImageAsync(parkID, new PickedFile("park kaart.png")));
        foreach (var uploaded in new[] { await admin.GetCurrentOrganisationInfoAsync(), await admin.GetOrganisationAsync(parkID) })
        {
            Assert.EndsWith(".png", uploaded.PictureUrl);
            Assert.EndsWith(".png", uploaded.MapImageUrl);
        }

        await admin.SendUpgradeRequestAsync(new UpgradeRequest(org.OrganisationID, "Camping Ommen", "Ommen", "7731 AA", "Bosweg 1", "0529-123456",
            "info@ommen.test", "factuur@ommen.test", 10, 80, 30));
        Assert.True((await admin.GetCurrentOrganisationInfoAsync()).SentUpgradeRequest);
        Assert.Contains("Camping Ommen, Bosweg 1, 7731 AA Ommen", ApiServer.LastMailTo(ApiServer.AdminEmail).Body);
        await admin.SendCallRequestAsync(new CallRequest("0529-654321", "ochtend"));
        Assert.Contains("0529-654321 (ochtend)", ApiServer.LastMailTo(ApiServer.AdminEmail).Body);

        Assert.Contains("Camping Ommen", await admin.SoftDeleteOrganisationAsync(org.OrganisationID));
        Assert.Equal([parkID], (await admin.GetOrganisationsAsync()).Select(o => o.OrganisationID));
        Assert.Equal("Organisatie niet gevonden", (await Assert.ThrowsAsync<ApiException>(() => admin.GetOrganisationAsync(org.OrganisationID))).Message);
    }

    [Fact]
    public async Task EventServiceKeepsTheAgenda()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var events = dashboard.Get<IEventService>();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);

        // The agenda asks for a local day as its UTC instant, as AgendaDisplay does.
        var day = DateTime.Today.AddDays(3);
        await events.CreateEventAsync(new CreateEventRequest
        {
            Latitude = 52.1m, Longitude = 5.1m, NameNL = "Speurtocht", NameGB = "Treasure hunt", DescriptionNL = "Voor kinderen", DescriptionGB = "For children",
            Date = day.ToUniversalTime(), StartTimeUtc = TimeSpan.FromHours(10), EndTimeUtc = TimeSpan.FromHours(12), IsVisible = true, MarkerIconName = "star",
        });
        var id = await events.GetMostRecentEventIDAsync("Speurtocht");
        var plain = await events.GetEventAsync(id);
        Assert.Equal(("Speurtocht", "Voor kinderen", TimeSpan.FromHours(10)), (plain.Name, plain.Description, plain.StartTimeUtc));
        Assert.Equal([id], (await events.GetEventsByDateAsync(day.ToUniversalTime())).Select(e => e.EventID));
        Assert.Empty(await events.GetEventsByDateAsync(day.AddDays(7).ToUniversalTime()));

        // As EditEventForm builds it from the event with its translations.
        var e = await events.GetEventWithTranslationsAsync(id);
        Assert.Equal("Treasure hunt", e.NameTranslation.EnglishText);
        await events.UpdateEventAsync(new UpdateEventRequest(e.EventID, e.Latitude, e.Longitude, "Vossenjacht", e.NameTranslation.EnglishText, e.NameTranslation.GermanText,
            e.NameTranslation.FrenchText, e.NameTranslation.SpanishText, e.DescriptionTranslation.DutchText, e.DescriptionTranslation.EnglishText,
            e.DescriptionTranslation.GermanText, e.DescriptionTranslation.FrenchText, e.DescriptionTranslation.SpanishText, e.StartTimeUtc, e.Date, e.EndTimeUtc,
            e.IsVisible, false, true, e.AllowOnlineEnroll, e.MaxParticipants, e.CurrentParticipants, e.MarkerIconName, e.HasButtonToExternalSite,
            e.ExternalSiteButtonText.DutchText, e.ExternalSiteButtonText.EnglishText, e.ExternalSiteButtonText.GermanText, e.ExternalSiteButtonText.FrenchText,
            e.ExternalSiteButtonText.SpanishText, e.ExternalSiteButtonLink.DutchText, e.ExternalSiteButtonLink.EnglishText, e.ExternalSiteButtonLink.GermanText,
            e.ExternalSiteButtonLink.FrenchText, e.ExternalSiteButtonLink.SpanishText));
        var weekLater = Assert.Single(await events.GetEventsByDateWithTranslationsAsync(day.AddDays(7).ToUniversalTime()));
        Assert.Equal(("Vossenjacht", true), (weekLater.NameTranslation.DutchText, weekLater.RepeatsWeekly));
        Assert.Empty(await events.GetEventsByDateAsync(day.AddDays(-7).ToUniversalTime()));
        Assert.Equal("Vossenjacht", Assert.Single(await events.GetEventsWithTranslationsAsync()).NameTranslation.DutchText);
        await dashboard.Get<IUserSessionService>().SetLanguageInStorage("en-GB");
        Assert.Equal(("Treasure hunt", "For children"), (Assert.Single(await events.GetEventsAsync()).Name, (await events.GetEventAsync(id)).Description));

        await events.UploadEventPhotoAsync(id, new PickedFile("foto.jpg", "image/jpeg"));
        Assert.EndsWith(".jpg", (await events.GetEventAsync(id)).PictureUrl);
        await events.DeleteEventAsync(id);
        Assert.Empty(await events.GetEventsAsync());
    }

    static CreateHotspotRequest Hotspot(string name, int? group) => new()
    {
        Latitude = 52.1m, Longitude = 5.1m, NameNL = name, NameGB = name + " (en)", DescriptionNL = "", HotspotGroupID = group, FileKeyID = 1,
        HasOpeningTimes = true, MonStartTimeUtc = TimeSpan.FromHours(9), MonEndTimeUtc = TimeSpan.FromHours(17),
        IsClosedTue = true, IsClosedWed = true, IsClosedThu = true, IsClosedFri = true, IsClosedSat = true, IsClosedSun = true,
        IsVisible = true, DefaultVisible = true, MarkerIconName = "pin",
    };

    [Fact]
    public async Task HotspotServiceKeepsGroupsHotspotsAndTheMap()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var hotspots = dashboard.Get<IHotspotService>();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);

        await hotspots.CreateHotspotGroupAsync(new CreateHotspotGroupRequest("Sport", "Sports", "", "", "", true));
        await hotspots.CreateHotspotGroupAsync(new CreateHotspotGroupRequest("Eten", "Food", "", "", "", false, "fork"));
        var groups = (await hotspots.GetHotspotGroupsAsync()).ToList();
        Assert.Equal(["Sport", "Eten"], groups.Select(g => g.Name));
        var (sport, eten) = (groups[0].HotspotGroupID, groups[1].HotspotGroupID);
        // As EditHotspotGroupForm builds it from the group with its translations.
        var g = await hotspots.GetHotspotGroupWithTranslationsAsync(eten);
        Assert.Equal(("Food", "fork"), (g.NameTranslation.EnglishText, g.MarkerIconName));
        await hotspots.UpdateHotspotGroupAsync(new UpdateHotspotGroupRequest(g.HotspotGroupID, "Eten en drinken", g.NameTranslation.EnglishText,
            g.NameTranslation.GermanText, g.NameTranslation.FrenchText, g.NameTranslation.SpanishText, g.UsesDefaultIcon, g.MarkerIconName));
        await hotspots.SetHotspotGroupPositionAsync(new SetHotspotGroupPositionRequest(eten, 1));
        Assert.Equal(["Eten en drinken", "Sport"], (await hotspots.GetHotspotGroupsWithoutHotspotsAsync()).Select(x => x.Name));
        Assert.Equal("Food", (await hotspots.GetHotspotGroupsWithTranslationsAsync()).First().NameTranslation.EnglishText);

        foreach (var (name, group) in new[] { ("Zwembad", (int?)sport), ("Tennisbaan", sport), ("Kiosk", null) })
            await hotspots.CreateHotspotAsync(Hotspot(name, group));
        var tennis = await hotspots.GetMostRecentHotspotIDAsync("Tennisbaan");
        var kiosk = await hotspots.GetMostRecentHotspotIDAsync("Kiosk");
        Assert.Equal([kiosk], (await hotspots.GetHotspotsWithoutGroupAsync()).Select(h => h.HotspotID));
        await hotspots.SetHotspotPositionAsync(new SetHotspotPositionRequest(tennis, 1));
        Assert.Equal(["Tennisbaan", "Zwembad"], (await hotspots.GetHotspotGroupAsync(sport)).Hotspots.Select(h => h.Name));

        // As EditHotspotForm builds it from the hotspot with its translations.
        var h = await hotspots.GetHotspotWithTranslationsAsync(kiosk);
        await hotspots.UpdateHotspotAsync(new UpdateHotspotRequest(h.HotspotID, eten, h.Latitude, h.Longitude, "Snackbar", h.NameTranslation.EnglishText,
            h.NameTranslation.GermanText, h.NameTranslation.FrenchText, h.NameTranslation.SpanishText, h.DescriptionTranslation.DutchText,
            h.DescriptionTranslation.EnglishText, h.DescriptionTranslation.GermanText, h.DescriptionTranslation.FrenchText, h.DescriptionTranslation.SpanishText,
            h.FileKeyID, h.HasOpeningTimes, h.OpeningTimes, h.IsVisible, h.DefaultVisible, h.MarkerIconName, h.HasButtonToExternalSite,
            h.ExternalSiteButtonText.DutchText, h.ExternalSiteButtonText.EnglishText, h.ExternalSiteButtonText.GermanText, h.ExternalSiteButtonText.FrenchText,
            h.ExternalSiteButtonText.SpanishText, h.ExternalSiteButtonLink.DutchText, h.ExternalSiteButtonLink.EnglishText, h.ExternalSiteButtonLink.GermanText,
            h.ExternalSiteButtonLink.FrenchText, h.ExternalSiteButtonLink.SpanishText));
        await hotspots.UploadHotspotPhotoAsync(kiosk, new PickedFile("kiosk.png"));
        var snackbar = await hotspots.GetHotspotAsync(kiosk);
        Assert.Equal(("Snackbar", eten, TimeSpan.FromHours(9), true), (snackbar.Name, snackbar.HotspotGroupID, snackbar.OpeningTimes!.Monday.StartTimeUtc, snackbar.OpeningTimes.Tuesday.AlwaysClosed));
        Assert.EndsWith(".png", snackbar.PictureUrl);
        Assert.Empty(await hotspots.GetHotspotsWithoutGroupAsync());

        await hotspots.DeleteHotspotGroupAsync(eten);
        Assert.Equal([kiosk], (await hotspots.GetHotspotsWithoutGroupAsync()).Select(x => x.HotspotID));
        await hotspots.DeleteHotspotAsync(kiosk);
        Assert.Equal(["Tennisbaan", "Zwembad"], (await hotspots.GetHotspotsAsync()).Select(x => x.Name));
        Assert.Equal(2, (await hotspots.GetHotspotsWithTranslationsAsync()).Count());

        var map = await hotspots.GetMapInfoAsync();
        Assert.Equal(["Receptie", "Kavel 1", "Kavel 2", "Kavel 3", "Sanitair"], map.MapLocations.Select(m => m.Name));
        Assert.Equal("speeltuin", Assert.Single(map.ExceptionZones).Identifier);
        Assert.Equal(4, map.LeafletBoundaryCoordinates.Count());

        await hotspots.SubmitContactFormAsync(new ContactFormRequest { Email = "gast@park.test", Name = "Gast", StoreName = "Snackbar", Message = "Open op dinsdag?" });
        Assert.Equal("Gast <gast@park.test>: Open op dinsdag?", ApiServer.LastMailTo(ApiServer.AdminEmail).Body);
    }

    [Fact]
    public async Task FluxServiceRequestsAndWithdrawsParkChanges()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var flux = dashboard.Get<IFluxService>();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);

        var roads = (await flux.GetCountryRoadsAsync()).ToList();
        Assert.Equal(["Parkweg", "Duinpad", "Bospad"], roads.Select(r => r.Name));
        Assert.Equal((15, false, true), (roads[0].MaxSpeed, roads[0].IsOneWay, roads[0].CarsAllowed));
        Assert.False(roads[2].CarsAllowed);
        var lots = (await dashboard.Get<IHotspotService>().GetMapInfoAsync()).MapLocations.ToList();
        var square = new PlainDbCoords?[] { new(52.1m, 5.1m), new(52.1m, 5.2m), new(52.2m, 5.2m), new(52.2m, 5.1m) };

        await flux.RequestChangeLotAsync(new ChangeLotRequest("Kavel 1a", lots[1].MapLocationID));
        await flux.RequestDeleteLotAsync(new DeleteLotRequest(lots[2].MapLocationID));
        await flux.RequestNewLotAsync(new NewLotRequest("Kavel 4", new PlainDbCoords(52.15m, 5.15m), square));
        await flux.RequestChangeCountryRoadAsync(new ChangeCountryRoadRequest("Parklaan", 30, false, null, roads[0].CountryRoadID, true));
        await flux.RequestDeleteCountryRoadAsync(new DeleteCountryRoadRequest(roads[2].CountryRoadID));
        await flux.RequestNewCountryRoadAsync(new NewCountryRoadRequest("Zandweg", 10, true, square, "sand", roads[0].CountryRoadID, roads[1].CountryRoadID, true));
        Assert.Equal("Er staat al een wijzigingsverzoek open voor deze kavel",
            (await Assert.ThrowsAsync<ApiException>(() => flux.RequestChangeLotAsync(new ChangeLotRequest("Kavel 1b", lots[1].MapLocationID)))).Message);
        Assert.Equal("Er staat al een verwijderverzoek open voor deze weg",
            (await Assert.ThrowsAsync<ApiException>(() => flux.RequestDeleteCountryRoadAsync(new DeleteCountryRoadRequest(roads[2].CountryRoadID)))).Message);

        var changeLot = Assert.Single(await flux.GetOutstandingChangeLotsAsync());
        Assert.Equal(("Kavel 1a", "Kavel 1"), (changeLot.NewName, changeLot.MapLocation.Name));
        var deleteLot = Assert.Single(await flux.GetOutstandingDeleteLotsAsync());
        Assert.Equal("Kavel 2", deleteLot.MapLocation.Name);
        var newLot = Assert.Single(await flux.GetOutstandingNewLotsAsync());
        Assert.Equal(("Kavel 4", 4, 52.15m), (newLot.Name, newLot.Vertices!.Count(), newLot.MarkerLocation.Latitude));
        var changeRoad = Assert.Single(await flux.GetOutstandingChangeCountryRoadsAsync());
        Assert.Equal(("Parklaan", 30, "asphalt", "Parkweg"), (changeRoad.Name, changeRoad.MaxSpeed, changeRoad.Surface, changeRoad.CountryRoad.Name));
        var deleteRoad = Assert.Single(await flux.GetOutstandingDeleteCountryRoadsAsync());
        Assert.Equal("Bospad", deleteRoad.CountryRoad.Name);
        var newRoad = Assert.Single(await flux.GetOutstandingNewCountryRoadsAsync());
        Assert.Equal(("Zandweg", 4, true), (newRoad.Name, newRoad.Vertices!.Count(), newRoad.IsOneWay));
        Assert.Empty(await flux.GetAlreadyAppliedChangeLotsAsync());
        Assert.Empty(await flux.GetAlreadyAppliedNewLotsAsync());
        Assert.Empty(await flux.GetAlreadyAppliedDeleteLotsAsync());
        Assert.Empty(await flux.GetAlreadyAppliedChangeCountryRoadsAsync());
        Assert.Empty(await flux.GetAlreadyAppliedNewCountryRoadsAsync());
        Assert.Empty(await flux.GetAlreadyAppliedDeleteCountryRoadsAsync());

        await flux.DeleteChangeLotRequestAsync(changeLot.ChangeLotID);
        await flux.DeleteDeleteLotRequestAsync(deleteLot.DeleteLotID);
        await flux.DeleteNewLotRequestAsync(newLot.NewLotID);
        await flux.DeleteChangeCountryRoadRequestAsync(changeRoad.ChangeCountryRoadID);
        await flux.DeleteDeleteCountryRoadRequestAsync(deleteRoad.DeleteCountryRoadID);
        await flux.DeleteNewCountryRoadRequestAsync(newRoad.NewCountryRoadID);
        Assert.Empty(await flux.GetOutstandingChangeLotsAsync());
        Assert.Empty(await flux.GetOutstandingDeleteLotsAsync());
        Assert.Empty(await flux.GetOutstandingNewLotsAsync());
        Assert.Empty(await flux.GetOutstandingChangeCountryRoadsAsync());
        Assert.Empty(await flux.GetOutstandingDeleteCountryRoadsAsync());
        Assert.Empty(await flux.GetOutstandingNewCountryRoadsAsync());
        Assert.Equal("Dit verzoek bestaat niet (meer)", (await Assert.ThrowsAsync<ApiException>(() => flux.DeleteNewLotRequestAsync(newLot.NewLotID))).Message);
        await flux.RequestChangeLotAsync(new ChangeLotRequest("Kavel 1b", lots[1].MapLocationID));
        Assert.Equal("Kavel 1b", Assert.Single(await flux.GetOutstandingChangeLotsAsync()).NewName);
    }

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

        // No token: 401.
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => users.GetUsersAsync());
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => admin.CreateOrganisationAsync(new CreateOrganisationRequest("Camping", "", "nl-NL")));
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => events.DeleteEventAsync(1));
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => hotspots.CreateHotspotGroupAsync(new CreateHotspotGroupRequest("Sport", "", "", "", "", true)));
        await Assert.ThrowsAsync<UnauthorizedRequestException>(() => flux.GetCountryRoadsAsync());

        // Business rules: 400 with the rule's message.
        Assert.Equal("Het e-mailadres of wachtwoord is onjuist",
            (await Assert.ThrowsAsync<ApiException>(() => users.TryLoginAsync(new LoginRequest(ApiServer.AdminEmail, "Verkeerd!1")))).Message);
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);
        Assert.Equal("Het oude wachtwoord is onjuist",
            (await Assert.ThrowsAsync<ApiException>(() => users.ChangePasswordAsync(new ChangePasswordRequest("Verkeerd!1", "Kampeer!2", "Kampeer!2")))).Message);

        // Validators: 400 with the validator's message.
        Assert.Equal("Vergeet de naam van de bezienswaardigheid niet", (await Assert.ThrowsAsync<ApiException>(() => events.CreateEventAsync(new CreateEventRequest
        { NameNL = "", Date = DateTime.UtcNow, StartTimeUtc = TimeSpan.FromHours(10), EndTimeUtc = TimeSpan.FromHours(11) }))).Message);
        Assert.Equal("Vergeet de naam van de bezienswaardighedencategorie niet",
            (await Assert.ThrowsAsync<ApiException>(() => hotspots.CreateHotspotGroupAsync(new CreateHotspotGroupRequest("", "Sports", "", "", "", true)))).Message);
        Assert.Equal("Vergeet de naam van de organisatie niet",
            (await Assert.ThrowsAsync<ApiException>(() => admin.CreateOrganisationAsync(new CreateOrganisationRequest("", "", "nl-NL")))).Message);
        Assert.Equal("Ga akkoord met de algemene voorwaarden", (await Assert.ThrowsAsync<ApiException>(() => users.TryRegisterAsync(
            new RegisterRequest("Anna", "de Vries", "nl-NL", "anna@park.test", "Kampeer!1", "Kampeer!1", ["Camping Noord"], false, true)))).Message);
    }
}
