/*
 * Tests the map change requests the admin files: new, change and delete forms for lots and country
 * roads, the panel items that list requests still open, and the refusal of invalid or repeated
 * requests. Each test signs a Dashboard in against a fresh ApiServer, whose park map comes from
 * the example's geojson, and takes the lots and roads it edits from that map by name. Forms report
 * completion through WhenDone, counted in done. Panel items report a withdrawal through their
 * reload callback once the IAmSure dialog is confirmed. The queries for outstanding requests then
 * show which requests remain.
 */
using Bunit;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Tests.Frontend;

[Collection("Database")]
public class FluxTests
{
    [Fact]
    public async Task LotRequestsAreMadeShownAndOneWithdrawn()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var providers = await dashboard.SignInAsync();
        var flux = dashboard.Get<IFluxService>();
        // The lots come from the example park's map info, and the forms below look them up by
        // name.
        var lots = (await dashboard.Get<IHotspotService>().GetMapInfoAsync()).MapLocations.ToList();
        var done = 0;

        // This rectangle spans 52.001 to 52.002 and 5.106 to 5.107; the average of its four
        // corners, 52.0015 and 5.1065, is the marker location the test expects below.
        PlainDbCoords[] polygon = [new(52.001m, 5.106m), new(52.001m, 5.107m), new(52.002m, 5.107m), new(52.002m, 5.106m)];
        var create = dashboard.Render<NewLotForm>(p => p.Add(x => x.Polygon, polygon).Add(x => x.WhenDone, () => done++));
        create.Find("input").Change("Kavel 4");
        // Polygon is passed again after the name is typed, so the form holds it at the moment of
        // the submit.
        create.Render(p => p.Add(x => x.Polygon, polygon));
        await create.Find("form").SubmitAsync();
        // The rename is filed as a request, so the lot keeps its old name, and the panel item
        // below shows both the old and the new one.
        var rename = dashboard.Render<EditLotForm>(p => p.Add(x => x.Building, lots.Single(l => l.Name == "Kavel 1")).Add(x => x.WhenDone, () => done++));
        rename.Find("input").Change("Kavel 1a");
        await rename.Find("form").SubmitAsync();
        // The delete form has no fields to fill; submitting it files a delete request for this
        // lot.
        var delete = dashboard.Render<DeleteLotForm>(p => p.Add(x => x.Building, lots.Single(l => l.Name == "Kavel 2")).Add(x => x.WhenDone, () => done++));
        await delete.Find("form").SubmitAsync();
        // No wait is used here, so each of the three SubmitAsync calls must have called WhenDone
        // by the time it returned.
        Assert.Equal(3, done);
        // Given a null Building, the form renders a MudBlazor skeleton instead of its fields.
        Assert.Contains("mud-skeleton", dashboard.Render<DeleteLotForm>(p => p.Add(x => x.Building, null!)).Markup);

        var newLot = (await flux.GetOutstandingNewLotsAsync()).Single();
        Assert.Equal((52.0015m, 5.1065m), (newLot.MarkerLocation.Latitude, newLot.MarkerLocation.Longitude));
        Assert.Contains("Kavel 4", dashboard.Render<NewLotPanelItem>(p => p.Add(x => x.newLot, newLot)).Markup);
        var changeLot = (await flux.GetOutstandingChangeLotsAsync()).Single();
        // The arrow appears HTML-encoded because the markup holds the text in encoded form.
        Assert.Contains("Kavel 1 -&gt; Kavel 1a", dashboard.Render<ChangeLotPanelItem>(p => p.Add(x => x.changeLot, changeLot)).Markup);
        var reloads = 0;
        var deleteLot = (await flux.GetOutstandingDeleteLotsAsync()).Single();
        var item = dashboard.Render<DeleteLotPanelItem>(p => p.Add(x => x.deleteLot, deleteLot).Add(x => x.ReloadDeleteLotRequests, () => reloads++));
        // The item puts a prefix before the lot's name, and this name already starts with that
        // word, so the word appears twice.
        Assert.Contains("Kavel Kavel 2", item.Markup);

        // The item's button asks for confirmation in a dialog on the providers from SignInAsync.
        item.Find("button").Click();
        await providers.ClickAsync(dashboard.Text("IAmSure"));
        // The withdrawal finishes after the click returns, so the test waits for the reload
        // callback.
        item.WaitForAssertion(() => Assert.Equal(1, reloads));
        Assert.Empty(await flux.GetOutstandingDeleteLotsAsync());
        // Only the delete request was withdrawn; the new-lot request is still open.
        Assert.Single(await flux.GetOutstandingNewLotsAsync());
    }

    [Fact]
    public async Task CountryRoadRequestsAreMadeShownAndOneWithdrawn()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var providers = await dashboard.SignInAsync();
        var flux = dashboard.Get<IFluxService>();
        // The roads are keyed by name, so two roads with the same name in the map would make
        // ToDictionary throw.
        var roads = (await flux.GetCountryRoadsAsync()).ToDictionary(r => r.Name);
        var done = 0;

        PlainDbCoords[] line = [new(52.001m, 5.101m), new(52.004m, 5.101m)];
        // The new road is attached at its start point to an existing road and follows the
        // two-point line, which the vertex count below checks.
        var create = dashboard.Render<NewCountryRoadForm>(p => p.Add(x => x.StartPointAttachedRoadID, roads["Parkweg"].CountryRoadID).Add(x => x.Line, line).Add(x => x.WhenDone, () => done++));
        create.Find("input").Change("Strandweg");
        create.Render(p => p.Add(x => x.Line, line));
        await create.Find("form").SubmitAsync();
        var change = dashboard.Render<EditCountryRoadForm>(p => p.Add(x => x.CountryRoad, roads["Duinpad"]).Add(x => x.WhenDone, () => done++));
        // Ticking the third checkbox gives a change request with FlipRoadDirection true, as
        // asserted below.
        change.FindAll("input[type=checkbox]")[2].Change(true);
        await change.Find("form").SubmitAsync();
        var delete = dashboard.Render<DeleteCountryRoadForm>(p => p.Add(x => x.CountryRoad, roads["Bospad"]).Add(x => x.WhenDone, () => done++));
        await delete.Find("form").SubmitAsync();
        Assert.Equal(3, done);
        // As with lots, a null CountryRoad renders the skeleton.
        Assert.Contains("mud-skeleton", dashboard.Render<DeleteCountryRoadForm>(p => p.Add(x => x.CountryRoad, null!)).Markup);

        var newRoad = (await flux.GetOutstandingNewCountryRoadsAsync()).Single();
        Assert.Equal(2, newRoad.Vertices!.Count());
        Assert.Contains("Strandweg", dashboard.Render<NewCountryRoadPanelItem>(p => p.Add(x => x.newCountryRoad, newRoad)).Markup);
        var deleteRoad = (await flux.GetOutstandingDeleteCountryRoadsAsync()).Single();
        Assert.Contains("Weg Bospad", dashboard.Render<DeleteCountryRoadPanelItem>(p => p.Add(x => x.deleteCountryRoad, deleteRoad)).Markup);
        var reloads = 0;
        var changeRoad = (await flux.GetOutstandingChangeCountryRoadsAsync()).Single();
        Assert.True(changeRoad.FlipRoadDirection);
        var item = dashboard.Render<ChangeCountryRoadPanelItem>(p => p.Add(x => x.changeCountryRoad, changeRoad).Add(x => x.ReloadChangeCountryRoadRequests, () => reloads++));
        Assert.Contains("Draai richting van weg om", item.Markup);

        item.Find("button").Click();
        await providers.ClickAsync(dashboard.Text("IAmSure"));
        // The test waits for the reload callback; after it, no change request is left open.
        item.WaitForAssertion(() => Assert.Equal(1, reloads));
        Assert.Empty(await flux.GetOutstandingChangeCountryRoadsAsync());
    }

    [Fact]
    public async Task InvalidFormsAndSecondRequestsAreRefused()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();
        var done = 0;

        // No name and no coordinates are given, so the submit must fail validation and never call
        // WhenDone.
        var hotspot = dashboard.Render<CreateHotspotForm>(p => p.Add(x => x.WhenDone, () => done++));
        hotspot.WaitForAssertion(() => Assert.False(hotspot.Find("button[type=submit]").HasAttribute("disabled")));
        await hotspot.Find("form").SubmitAsync();
        Assert.Contains("Vergeet de naam van de bezienswaardigheid niet", hotspot.Markup);
        // Besides the message, the service shows that nothing was stored.
        Assert.Empty(await dashboard.Get<IHotspotService>().GetHotspotsAsync());

        var lot = (await dashboard.Get<IHotspotService>().GetMapInfoAsync()).MapLocations.First(l => l.Name == "Kavel 3");
        var road = (await dashboard.Get<IFluxService>().GetCountryRoadsAsync()).First(r => r.Name == "Parkweg");
        // These are declared outside the loop so the assertions below read the forms from the
        // second pass.
        IRenderedComponent<EditLotForm> rename = null!;
        IRenderedComponent<EditCountryRoadForm> change = null!;
        // The first pass files one change request for the lot and one for the road, without
        // changing any field. The second pass repeats them while those are still open and is
        // refused, so done stops at 2.
        for (var i = 0; i < 2; i++)
        {
            rename = dashboard.Render<EditLotForm>(p => p.Add(x => x.Building, lot).Add(x => x.WhenDone, () => done++));
            await rename.Find("form").SubmitAsync();
            change = dashboard.Render<EditCountryRoadForm>(p => p.Add(x => x.CountryRoad, road).Add(x => x.WhenDone, () => done++));
            await change.Find("form").SubmitAsync();
        }
        Assert.Equal(2, done);
        Assert.Contains("Er staat al een wijzigingsverzoek open voor deze kavel", rename.Markup);
        Assert.Contains("Er staat al een wijzigingsverzoek open voor deze weg", change.Markup);
    }
}
