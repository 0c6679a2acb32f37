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
    static void MapRequestKind<TEntity, TPlain>(RouteGroupBuilder routes, string name,
        Func<DatabaseContext, int, IQueryable<TEntity>> query, Expression<Func<TEntity, bool>> applied) where TEntity : class
    {
        var outstanding = Expression.Lambda<Func<TEntity, bool>>(Expression.Not(applied.Body), applied.Parameters);
        var kind = name.EndsWith("Lots") ? name[..^1] : name[..^5] + "Road";
        routes.MapGet("GetAlreadyApplied" + name, async (Api api) =>
        {
            var requests = await query(api.Db, await api.CurrentOrganisationId()).Where(applied).ToListAsync();
            return Success(api.Mapper.Map<List<TPlain>>(requests));
        });
        routes.MapGet("GetOutstanding" + name, async (Api api) =>
        {
            var requests = await query(api.Db, await api.CurrentOrganisationId()).Where(outstanding).ToListAsync();
            return Success(api.Mapper.Map<List<TPlain>>(requests));
        });
        routes.MapDelete($"Delete{kind}Request", async ([FromBody] int id, Api api) =>
        {
            var request = await query(api.Db, await api.CurrentOrganisationId())
                .Where(outstanding)
                .FirstOrDefaultAsync(e => EF.Property<int>(e, typeof(TEntity).Name + "ID") == id);
            api.Db.Remove(request ?? throw BadRequest("Dit verzoek bestaat niet (meer)"));
            await api.Db.SaveChangesAsync();
            return Success();
        });
    }

    static List<DbCoords> ToDbCoords(IEnumerable<PlainDbCoords?>? vertices) =>
        (vertices ?? []).OfType<PlainDbCoords>().Select(v => new DbCoords(v.Latitude, v.Longitude)).ToList();

    static async Task<CountryRoad> FindRoad(Api api, int countryRoadId)
    {
        var organisationId = await api.CurrentOrganisationId();
        var road = await api.Db.CountryRoads
            .FirstOrDefaultAsync(r => r.CountryRoadID == countryRoadId && r.OrganisationID == organisationId && !r.IsDeleted);
        return road ?? throw BadRequest("Deze weg bestaat niet");
    }

    static async Task<MapLocation> FindLot(Api api, int mapLocationId)
    {
        var organisationId = await api.CurrentOrganisationId();
        var lot = await api.Db.MapLocations
            .FirstOrDefaultAsync(m => m.MapLocationID == mapLocationId && m.OrganisationID == organisationId && !m.IsDeleted);
        return lot ?? throw BadRequest("Deze kavel bestaat niet");
    }

    static async Task<ZalneVio.Shared.Models.ApiResponse> AddRequest(Api api, object request)
    {
        api.Db.Add(request);
        await api.Db.SaveChangesAsync();
        return Success();
    }

    public static void Map(WebApplication app)
    {
        var fluxRoutes = app.MapGroup("/flux").SignedIn();
        fluxRoutes.MapGet("GetCountryRoads", async (Api api) =>
        {
            var organisationId = await api.CurrentOrganisationId();
            var roads = await api.Db.CountryRoads
                .Where(r => r.OrganisationID == organisationId && !r.IsDeleted)
                .OrderBy(r => r.CountryRoadID)
                .ToListAsync();
            return Success(api.Mapper.Map<List<PlainCountryRoad>>(roads));
        });
        MapRequestKind<ChangeCountryRoad, PlainChangeCountryRoad>(fluxRoutes, "ChangeCountryRoads",
            (db, organisationId) => db.ChangeCountryRoads.Include(c => c.CountryRoad)
                .Where(c => c.CountryRoad.OrganisationID == organisationId),
            c => c.ChangeAppliedDateUtc != null);
        MapRequestKind<NewCountryRoad, PlainNewCountryRoad>(fluxRoutes, "NewCountryRoads",
            (db, organisationId) => db.NewCountryRoads.Where(n => n.OrganisationID == organisationId),
            n => n.ChangeAppliedDateUtc != null);
        MapRequestKind<DeleteCountryRoad, PlainDeleteCountryRoad>(fluxRoutes, "DeleteCountryRoads",
            (db, organisationId) => db.DeleteCountryRoads.Include(d => d.CountryRoad)
                .Where(d => d.CountryRoad.OrganisationID == organisationId),
            d => d.ChangeAppliedDateUtc != null);
        MapRequestKind<ChangeLot, PlainChangeLot>(fluxRoutes, "ChangeLots",
            (db, organisationId) => db.ChangeLots.Include(c => c.MapLocation)
                .Where(c => c.MapLocation.OrganisationID == organisationId),
            c => c.ChangeAppliedUtc != null);
        MapRequestKind<NewLot, PlainNewLot>(fluxRoutes, "NewLots",
            (db, organisationId) => db.NewLots.Where(n => n.OrganisationID == organisationId),
            n => n.ChangeAppliedUtc != null);
        MapRequestKind<DeleteLot, PlainDeleteLot>(fluxRoutes, "DeleteLots",
            (db, organisationId) => db.DeleteLots.Include(d => d.MapLocation)
                .Where(d => d.MapLocation.OrganisationID == organisationId),
            d => d.ChangeAppliedUtc != null);

        fluxRoutes.MapPost("RequestChangeCountryRoad", async (ChangeCountryRoadRequest request, Api api) =>
        {
            var road = await FindRoad(api, request.CountryRoadID);
            if (await api.Db.ChangeCountryRoads.AnyAsync(c => c.CountryRoadID == road.CountryRoadID && c.ChangeAppliedDateUtc == null))
                throw BadRequest("Er staat al een wijzigingsverzoek open voor deze weg");
            return await AddRequest(api, new ChangeCountryRoad(request.Name, request.MaxSpeed, request.IsOneWay,
                request.Surface ?? road.Surface, road.CountryRoadID, api.ClaimValue("UserID"), request.FlipRoadDirection,
                request.CarsAllowed));
        });
        fluxRoutes.MapPost("RequestNewCountryRoad", async (NewCountryRoadRequest request, Api api) =>
        {
            var newRoad = new NewCountryRoad(request.Name ?? "", request.MaxSpeed, request.IsOneWay, ToDbCoords(request.Vertices),
                request.Surface ?? "", await api.CurrentOrganisationId(), api.ClaimValue("UserID"),
                request.StartPointConnectsToCountryRoadID, request.EndPointConnectsToCountryRoadID, request.CarsAllowed);
            return await AddRequest(api, newRoad);
        });
        fluxRoutes.MapPost("RequestDeleteCountryRoad", async (DeleteCountryRoadRequest request, Api api) =>
        {
            var road = await FindRoad(api, request.CountryRoadID);
            if (await api.Db.DeleteCountryRoads.AnyAsync(d => d.CountryRoadID == road.CountryRoadID && d.ChangeAppliedDateUtc == null))
                throw BadRequest("Er staat al een verwijderverzoek open voor deze weg");
            return await AddRequest(api, new DeleteCountryRoad(road.CountryRoadID, api.ClaimValue("UserID")));
        });
        fluxRoutes.MapPost("RequestChangeLot", async (ChangeLotRequest request, Api api) =>
        {
            var lot = await FindLot(api, request.MapLocationID);
            if (await api.Db.ChangeLots.AnyAsync(c => c.MapLocationID == lot.MapLocationID && c.ChangeAppliedUtc == null))
                throw BadRequest("Er staat al een wijzigingsverzoek open voor deze kavel");
            return await AddRequest(api, new ChangeLot(request.NewName ?? "", lot.MapLocationID, api.ClaimValue("UserID")));
        });
        fluxRoutes.MapPost("RequestNewLot", async (NewLotRequest request, Api api) =>
        {
            var vertices = ToDbCoords(request.Vertices);
            var marker = request.MarkerLocation ?? vertices.Select(v => new PlainDbCoords(v.Latitude, v.Longitude)).AveragePoint();
            var newLot = new NewLot(await api.CurrentOrganisationId(), request.Name ?? "",
                new DbCoords(marker.Latitude, marker.Longitude), vertices, api.ClaimValue("UserID"));
            return await AddRequest(api, newLot);
        });
        fluxRoutes.MapPost("RequestDeleteLot", async (DeleteLotRequest request, Api api) =>
        {
            var lot = await FindLot(api, request.MapLocationID);
            if (await api.Db.DeleteLots.AnyAsync(d => d.MapLocationID == lot.MapLocationID && d.ChangeAppliedUtc == null))
                throw BadRequest("Er staat al een verwijderverzoek open voor deze kavel");
            return await AddRequest(api, new DeleteLot(lot.MapLocationID, api.ClaimValue("UserID")));
        });
    }
}
