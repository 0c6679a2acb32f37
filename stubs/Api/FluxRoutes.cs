// Stand-in for the back-end API (not part of the libraries): lot and country-road requests (flux).
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Services;
using static ZenvaVan.Stubs.Api.Api;

namespace ZenvaVan.Stubs.Api;

public static class FluxRoutes
{
    /// <summary>The already-applied and outstanding lists and the withdrawal of one kind of request.</summary>
    static void Family<E, P>(RouteGroupBuilder g, string name, Func<DatabaseContext, int, IQueryable<E>> query, Expression<Func<E, bool>> applied) where E : class
    {
        var outstanding = Expression.Lambda<Func<E, bool>>(Expression.Not(applied.Body), applied.Parameters);
        var kind = name.EndsWith("Lots") ? name[..^1] : name[..^5] + "Road";
        g.MapGet("GetAlreadyApplied" + name, async (Api a) => Success(a.Mapper.Map<List<P>>(await query(a.Db, await a.CurrentOrganisationId()).Where(applied).ToListAsync())));
        g.MapGet("GetOutstanding" + name, async (Api a) => Success(a.Mapper.Map<List<P>>(await query(a.Db, await a.CurrentOrganisationId()).Where(outstanding).ToListAsync())));
        g.MapDelete($"Delete{kind}Request", async ([FromBody] int id, Api a) =>
        {
            a.Db.Remove(await query(a.Db, await a.CurrentOrganisationId()).Where(outstanding).FirstOrDefaultAsync(e => EF.Property<int>(e, typeof(E).Name + "ID") == id)
                ?? throw BadRequest("Dit verzoek bestaat niet (meer)"));
            await a.Db.SaveChangesAsync();
            return Success();
        });
    }

    static List<DbCoords> Coords(IEnumerable<PlainDbCoords?>? vertices) => (vertices ?? []).OfType<PlainDbCoords>().Select(v => new DbCoords(v.Latitude, v.Longitude)).ToList();

    static async Task<CountryRoad> Road(Api a, int id)
    {
        var org = await a.CurrentOrganisationId();
        return
        await a.Db.CountryRoads.FirstOrDefaultAsync(r => r.CountryRoadID == id && r.OrganisationID == org && !r.IsDeleted) ?? throw BadRequest("Deze weg bestaat niet");
    }

    static async Task<MapLocation> Lot(Api a, int id)
    {
        var org = await a.CurrentOrganisationId();
        return
        await a.Db.MapLocations.FirstOrDefaultAsync(m => m.MapLocationID == id && m.OrganisationID == org && !m.IsDeleted) ?? throw BadRequest("Deze kavel bestaat niet");
    }

    static async Task<ZalneVio.Shared.Models.ApiResponse> Add(Api a, object request)
    {
        a.Db.Add(request);
        await a.Db.SaveChangesAsync();
        return Success();
    }

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/flux").SignedIn();
        g.MapGet("GetCountryRoads", async (Api a) =>
        {
            var org = await a.CurrentOrganisationId();
            return Success(a.Mapper.Map<List<PlainCountryRoad>>(await a.Db.CountryRoads.Where(r => r.OrganisationID == org && !r.IsDeleted).OrderBy(r => r.CountryRoadID).ToListAsync()));
        });
        Family<ChangeCountryRoad, PlainChangeCountryRoad>(g, "ChangeCountryRoads", (db, o) => db.ChangeCountryRoads.Include(x => x.CountryRoad).Where(x => x.CountryRoad.OrganisationID == o), x => x.ChangeAppliedDateUtc != null);
        Family<NewCountryRoad, PlainNewCountryRoad>(g, "NewCountryRoads", (db, o) => db.NewCountryRoads.Where(x => x.OrganisationID == o), x => x.ChangeAppliedDateUtc != null);
        Family<DeleteCountryRoad, PlainDeleteCountryRoad>(g, "DeleteCountryRoads", (db, o) => db.DeleteCountryRoads.Include(x => x.CountryRoad).Where(x => x.CountryRoad.OrganisationID == o), x => x.ChangeAppliedDateUtc != null);
        Family<ChangeLot, PlainChangeLot>(g, "ChangeLots", (db, o) => db.ChangeLots.Include(x => x.MapLocation).Where(x => x.MapLocation.OrganisationID == o), x => x.ChangeAppliedUtc != null);
        Family<NewLot, PlainNewLot>(g, "NewLots", (db, o) => db.NewLots.Where(x => x.OrganisationID == o), x => x.ChangeAppliedUtc != null);
        Family<DeleteLot, PlainDeleteLot>(g, "DeleteLots", (db, o) => db.DeleteLots.Include(x => x.MapLocation).Where(x => x.MapLocation.OrganisationID == o), x => x.ChangeAppliedUtc != null);

        g.MapPost("RequestChangeCountryRoad", async (ChangeCountryRoadRequest r, Api a) =>
        {
            var road = await Road(a, r.CountryRoadID);
            if (await a.Db.ChangeCountryRoads.AnyAsync(x => x.CountryRoadID == road.CountryRoadID && x.ChangeAppliedDateUtc == null)) throw BadRequest("Er staat al een wijzigingsverzoek open voor deze weg");
            return await Add(a, new ChangeCountryRoad(r.Name, r.MaxSpeed, r.IsOneWay, r.Surface ?? road.Surface, road.CountryRoadID, a.ClaimValue("UserID"), r.FlipRoadDirection, r.CarsAllowed));
        });
        g.MapPost("RequestNewCountryRoad", async (NewCountryRoadRequest r, Api a) =>
            await Add(a, new NewCountryRoad(r.Name ?? "", r.MaxSpeed, r.IsOneWay, Coords(r.Vertices), r.Surface ?? "", await a.CurrentOrganisationId(), a.ClaimValue("UserID"),
                r.StartPointConnectsToCountryRoadID, r.EndPointConnectsToCountryRoadID, r.CarsAllowed)));
        g.MapPost("RequestDeleteCountryRoad", async (DeleteCountryRoadRequest r, Api a) =>
        {
            var road = await Road(a, r.CountryRoadID);
            if (await a.Db.DeleteCountryRoads.AnyAsync(x => x.CountryRoadID == road.CountryRoadID && x.ChangeAppliedDateUtc == null)) throw BadRequest("Er staat al een verwijderverzoek open voor deze weg");
            return await Add(a, new DeleteCountryRoad(road.CountryRoadID, a.ClaimValue("UserID")));
        });
        g.MapPost("RequestChangeLot", async (ChangeLotRequest r, Api a) =>
        {
            var lot = await Lot(a, r.MapLocationID);
            if (await a.Db.ChangeLots.AnyAsync(x => x.MapLocationID == lot.MapLocationID && x.ChangeAppliedUtc == null)) throw BadRequest("Er staat al een wijzigingsverzoek open voor deze kavel");
            return await Add(a, new ChangeLot(r.NewName ?? "", lot.MapLocationID, a.ClaimValue("UserID")));
        });
        g.MapPost("RequestNewLot", async (NewLotRequest r, Api a) =>
        {
            var vertices = Coords(r.Vertices);
            var marker = r.MarkerLocation ?? vertices.Select(v => new PlainDbCoords(v.Latitude, v.Longitude)).AveragePoint();
            return await Add(a, new NewLot(await a.CurrentOrganisationId(), r.Name ?? "", new DbCoords(marker.Latitude, marker.Longitude), vertices, a.ClaimValue("UserID")));
        });
        g.MapPost("RequestDeleteLot", async (DeleteLotRequest r, Api a) =>
        {
            var lot = await Lot(a, r.MapLocationID);
            if (await a.Db.DeleteLots.AnyAsync(x => x.MapLocationID == lot.MapLocationID && x.ChangeAppliedUtc == null)) throw BadRequest("Er staat al een verwijderverzoek open voor deze kavel");
            return await Add(a, new DeleteLot(lot.MapLocationID, a.ClaimValue("UserID")));
        });
    }
}
