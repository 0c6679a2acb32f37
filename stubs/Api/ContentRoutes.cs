// Stand-in for the back-end API (not part of the libraries): events, hotspots and hotspot groups.
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ZalneVio.Shared.Extensions;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using static ZenvaVan.Stubs.Api.Api;

namespace ZenvaVan.Stubs.Api;

public static class ContentRoutes
{
    /// <summary>The translation (a new one if missing) holding the five texts; a missing text becomes empty.</summary>
    static Translation Translated(Translation? translation, string dutch, string english, string german, string french,
        string spanish)
    {
        translation ??= new Translation("", "", "", "", "");
        translation.DutchText = dutch ?? "";
        translation.EnglishText = english ?? "";
        translation.GermanText = german ?? "";
        translation.FrenchText = french ?? "";
        translation.SpanishText = spanish ?? "";
        return translation;
    }

    static T Copy<T>(object update) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(update))!;

    static int QueryId(HttpContext context, string name)
    {
        if (!int.TryParse(context.Request.Query[name], out var id))
            throw BadRequest("Geen id opgegeven");
        return id;
    }

    static async Task<TEntity> FindById<TEntity>(IQueryable<TEntity> entities, int id) where TEntity : class
    {
        var entity = await entities.FirstOrDefaultAsync(e => EF.Property<int>(e, typeof(TEntity).Name + "ID") == id);
        return entity ?? throw BadRequest("Niet gevonden");
    }

    /// <summary>Fills the names, descriptions and button texts of the DTOs from the loaded entities in the request's language.</summary>
    static object Localised(Api api, object dto, HashSet<object>? seen = null)
    {
        seen ??= new(ReferenceEqualityComparer.Instance);
        if (!seen.Add(dto))
            return dto;
        string InLanguage(Translation translation) => translation?.Translate(api.Language)!;
        switch (dto)
        {
            case IPlainHotspot plainHotspot:
                var hotspot = api.Db.Hotspots.Local.First(h => h.HotspotID == plainHotspot.HotspotID);
                plainHotspot.Description = InLanguage(hotspot.DescriptionTranslation);
                if (plainHotspot is PlainHotspot named)
                {
                    named.Name = InLanguage(hotspot.NameTranslation);
                    named.PrimaryLanguageName = hotspot.NameTranslation.DutchText;
                    named.ExternalSiteButtonText = InLanguage(hotspot.ExternalSiteButtonText);
                    named.ExternalSiteButtonLink = InLanguage(hotspot.ExternalSiteButtonLink);
                }
                if (plainHotspot.HotspotGroup != null)
                    Localised(api, plainHotspot.HotspotGroup, seen);
                break;
            case PlainHotspotGroup plainGroup:
                var group = api.Db.HotspotGroups.Local.First(g => g.HotspotGroupID == plainGroup.HotspotGroupID);
                plainGroup.Name = InLanguage(group.NameTranslation);
                foreach (var member in plainGroup.Hotspots ?? [])
                    Localised(api, member, seen);
                break;
            case PlainHotspotGroupExpanded expandedGroup:
                foreach (var member in expandedGroup.Hotspots ?? [])
                    Localised(api, member, seen);
                break;
            case IPlainEvent plainEvent:
                var calendarEvent = api.Db.Events.Local.First(e => e.EventID == plainEvent.EventID);
                plainEvent.Description = InLanguage(calendarEvent.DescriptionTranslation);
                if (plainEvent is PlainEvent namedEvent)
                {
                    namedEvent.Name = InLanguage(calendarEvent.NameTranslation);
                    namedEvent.ExternalSiteButtonText = InLanguage(calendarEvent.ExternalSiteButtonText);
                    namedEvent.ExternalSiteButtonLink = InLanguage(calendarEvent.ExternalSiteButtonLink);
                }
                break;
        }
        return dto;
    }

    /// <summary>The entity mapped to T and localised.</summary>
    static T LocalisedAs<T>(Api api, object entity) => (T)Localised(api, api.Mapper.Map<T>(entity)!);

    /// <summary>The four reads of one kind: list, list with translations, one, one with translations.</summary>
    static void MapReads<TEntity, TPlain, TExpanded>(RouteGroupBuilder routes, string name, string idQuery,
        Func<Api, int, IQueryable<TEntity>> query) where TEntity : class
    {
        async Task<List<T>> LoadAll<T>(Api api)
        {
            var entities = await query(api, await api.CurrentOrganisationId()).ToListAsync();
            return entities.Select(entity => LocalisedAs<T>(api, entity)).ToList();
        }
        async Task<T> LoadOne<T>(HttpContext context, Api api)
        {
            var entity = await FindById(query(api, await api.CurrentOrganisationId()), QueryId(context, idQuery));
            return LocalisedAs<T>(api, entity);
        }
        routes.MapGet($"get{name}s", async (Api api) => Success(await LoadAll<TPlain>(api)));
        routes.MapGet($"get{name}swithtranslations", async (Api api) => Success(await LoadAll<TExpanded>(api)));
        routes.MapGet($"get{name}", async (HttpContext context, Api api) => Success(await LoadOne<TPlain>(context, api)));
        routes.MapGet($"get{name}withtranslations", async (HttpContext context, Api api) => Success(await LoadOne<TExpanded>(context, api)));
    }

    /// <summary>Create, update, delete, picture upload and id-by-Dutch-name of one kind.</summary>
    static void MapWrites<TEntity, TCreate, TUpdate>(RouteGroupBuilder routes, string name,
        Func<Api, int, IQueryable<TEntity>> query, Func<TUpdate, int> idOf, Func<Api, TEntity, TCreate, Task> apply,
        Action<Api, TEntity> remove, Action<TEntity, string>? setPicture = null, string? pictureIdQuery = null,
        Func<TEntity, string>? dutchName = null, string? nameQuery = null) where TEntity : class, new()
    {
        routes.MapPost($"create{name}", async (TCreate request, Api api) =>
        {
            var entity = new TEntity();
            await apply(api, entity, api.Validated(request));
            api.Db.Add(entity);
            await api.Db.SaveChangesAsync();
            return Success();
        });
        routes.MapPost($"update{name}", async (TUpdate request, Api api) =>
        {
            var entities = query(api, await api.CurrentOrganisationId());
            var entity = await FindById(entities, idOf(api.Validated(request)));
            await apply(api, entity, Copy<TCreate>(request));
            await api.Db.SaveChangesAsync();
            return Success();
        });
        routes.MapDelete($"delete{name}", async ([FromBody] int id, Api api) =>
        {
            remove(api, await FindById(query(api, await api.CurrentOrganisationId()), id));
            await api.Db.SaveChangesAsync();
            return Success();
        });
        if (setPicture != null)
        {
            routes.MapPost("uploadpicture", async (HttpContext context, Api api) =>
            {
                var entities = query(api, await api.CurrentOrganisationId());
                var entity = await FindById(entities, QueryId(context, pictureIdQuery!));
                setPicture(entity, await api.SaveUpload("profilepicture"));
                await api.Db.SaveChangesAsync();
                return Success();
            });
        }
        if (dutchName != null)
        {
            routes.MapGet($"get{name}id", async (HttpContext context, Api api) =>
            {
                var wanted = context.Request.Query[nameQuery!].ToString();
                var entities = await query(api, await api.CurrentOrganisationId()).ToListAsync();
                var ids = entities
                    .Where(entity => dutchName(entity) == wanted)
                    .Select(entity => api.Db.Entry(entity).Property<int>(typeof(TEntity).Name + "ID").CurrentValue)
                    .ToList();
                if (ids.Count == 0)
                    throw BadRequest("Niet gevonden");
                return Success(ids.Max());
            });
        }
    }

    /// <summary>Moves one item to a 1-based position among its siblings and renumbers them.</summary>
    static async Task MoveToPosition<T>(List<T> siblings, T item, int position, Action<T, int> setOrder, Func<Task> save)
    {
        siblings.Remove(item);
        siblings.Insert(Math.Clamp(position - 1, 0, siblings.Count), item);
        for (int i = 0; i < siblings.Count; i++)
            setOrder(siblings[i], i + 1);
        await save();
    }

    static IQueryable<Event> Events(Api api, int organisationId) => api.Db.Events
        .Include(e => e.NameTranslation)
        .Include(e => e.DescriptionTranslation)
        .Include(e => e.ExternalSiteButtonText)
        .Include(e => e.ExternalSiteButtonLink)
        .Where(e => e.OrganisationID == organisationId && (api.SignedIn || e.IsVisible))
        .OrderBy(e => e.Date)
        .ThenBy(e => e.EventID);

    static IQueryable<Hotspot> Hotspots(Api api, int organisationId) => api.Db.Hotspots
        .Include(h => h.NameTranslation)
        .Include(h => h.DescriptionTranslation)
        .Include(h => h.ExternalSiteButtonText)
        .Include(h => h.ExternalSiteButtonLink)
        .Include(h => h.HotspotGroup).ThenInclude(g => g.NameTranslation)
        .Where(h => h.OrganisationID == organisationId)
        .OrderBy(h => h.Order)
        .ThenBy(h => h.HotspotID);

    static IQueryable<HotspotGroup> Groups(Api api, int organisationId) => api.Db.HotspotGroups.AsSplitQuery()
        .Include(g => g.NameTranslation)
        .Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.NameTranslation)
        .Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.DescriptionTranslation)
        .Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.ExternalSiteButtonText)
        .Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.ExternalSiteButtonLink)
        .Where(g => g.OrganisationID == organisationId)
        .OrderBy(g => g.Order)
        .ThenBy(g => g.HotspotGroupID);

    /// <summary>The day the client means: it sends local midnight as FILETIME, so the UTC instant may fall on the evening before.</summary>
    static DateTime ClientDay(DateTime instant) => instant.AddHours(12).Date;

    static void ApplyEvent(Event calendarEvent, CreateEventRequest request)
    {
        calendarEvent.Latitude = request.Latitude;
        calendarEvent.Longitude = request.Longitude;
        calendarEvent.MarkerIconName = request.MarkerIconName;
        calendarEvent.Date = request.Date.ToUniversalTime();
        calendarEvent.IsVisible = request.IsVisible;
        calendarEvent.StartingTimeUtc = request.StartTimeUtc?.ToDateTime();
        calendarEvent.EndingTimeUtc = request.EndTimeUtc?.ToDateTime();
        calendarEvent.RepeatsDaily = request.RepeatsDaily;
        calendarEvent.RepeatsWeekly = request.RepeatsWeekly;
        calendarEvent.AllowOnlineEnroll = request.AllowOnlineEnroll;
        calendarEvent.MaxParticipants = request.MaxParticipants;
        calendarEvent.CurrentParticipants = request.CurrentParticipants;
        calendarEvent.HasButtonToExternalSite = request.HasButtonToExternalSite;
        calendarEvent.LastUpdateUtc = DateTime.UtcNow;
        calendarEvent.NameTranslation = Translated(calendarEvent.NameTranslation,
            request.NameNL, request.NameGB, request.NameDE, request.NameFR, request.NameES);
        calendarEvent.DescriptionTranslation = Translated(calendarEvent.DescriptionTranslation,
            request.DescriptionNL, request.DescriptionGB, request.DescriptionDE, request.DescriptionFR, request.DescriptionES);
        calendarEvent.ExternalSiteButtonText = Translated(calendarEvent.ExternalSiteButtonText,
            request.ExternalSiteButtonTextNL, request.ExternalSiteButtonTextGB, request.ExternalSiteButtonTextDE,
            request.ExternalSiteButtonTextFR, request.ExternalSiteButtonTextES);
        calendarEvent.ExternalSiteButtonLink = Translated(calendarEvent.ExternalSiteButtonLink,
            request.ExternalSiteButtonLinkNL, request.ExternalSiteButtonLinkGB, request.ExternalSiteButtonLinkDE,
            request.ExternalSiteButtonLinkFR, request.ExternalSiteButtonLinkES);
    }

    static void ApplyHotspot(Hotspot hotspot, CreateHotspotRequest request)
    {
        hotspot.Latitude = request.Latitude;
        hotspot.Longitude = request.Longitude;
        hotspot.HotspotGroupID = request.HotspotGroupID;
        hotspot.MarkerIconName = request.MarkerIconName ?? "";
        hotspot.IsVisible = request.IsVisible;
        hotspot.DefaultVisible = request.DefaultVisible;
        hotspot.HasOpeningTimes = request.HasOpeningTimes;
        hotspot.HasButtonToExternalSite = request.HasButtonToExternalSite;
        hotspot.LastUpdateUtc = DateTime.UtcNow;
        var times = request.OpeningTimes;
        hotspot.OpeningTimes = new OpeningTimes(
            times?.Monday ?? new(request.MonStartTimeUtc, request.MonEndTimeUtc, request.IsClosedMon),
            times?.Tuesday ?? new(request.TueStartTimeUtc, request.TueEndTimeUtc, request.IsClosedTue),
            times?.Wednesday ?? new(request.WedStartTimeUtc, request.WedEndTimeUtc, request.IsClosedWed),
            times?.Thursday ?? new(request.ThuStartTimeUtc, request.ThuEndTimeUtc, request.IsClosedThu),
            times?.Friday ?? new(request.FriStartTimeUtc, request.FriEndTimeUtc, request.IsClosedFri),
            times?.Saturday ?? new(request.SatStartTimeUtc, request.SatEndTimeUtc, request.IsClosedSat),
            times?.Sunday ?? new(request.SunStartTimeUtc, request.SunEndTimeUtc, request.IsClosedSun));
        hotspot.NameTranslation = Translated(hotspot.NameTranslation,
            request.NameNL, request.NameGB, request.NameDE, request.NameFR, request.NameES);
        hotspot.DescriptionTranslation = Translated(hotspot.DescriptionTranslation,
            request.DescriptionNL, request.DescriptionGB, request.DescriptionDE, request.DescriptionFR, request.DescriptionES);
        hotspot.ExternalSiteButtonText = Translated(hotspot.ExternalSiteButtonText,
            request.ExternalSiteButtonTextNL, request.ExternalSiteButtonTextGB, request.ExternalSiteButtonTextDE,
            request.ExternalSiteButtonTextFR, request.ExternalSiteButtonTextES);
        hotspot.ExternalSiteButtonLink = Translated(hotspot.ExternalSiteButtonLink,
            request.ExternalSiteButtonLinkNL, request.ExternalSiteButtonLinkGB, request.ExternalSiteButtonLinkDE,
            request.ExternalSiteButtonLinkFR, request.ExternalSiteButtonLinkES);
    }

    public static void Map(WebApplication app)
    {
        var eventRoutes = app.MapGroup("/event");
        var signedInEventRoutes = app.MapGroup("/event").SignedIn();
        MapReads<Event, PlainEvent, PlainEventExpanded>(eventRoutes, "event", "eventid", Events);
        foreach (var (path, expanded) in new[] { ("geteventsbydate", false), ("geteventsbydatewithtranslations", true) })
        {
            eventRoutes.MapGet(path, async (long unixTimestamp, Api api) =>
            {
                var day = ClientDay(DateTime.FromFileTimeUtc(unixTimestamp));
                var events = await Events(api, await api.CurrentOrganisationId()).ToListAsync();
                var onDay = events.Where(e => ClientDay(e.Date) == day
                    || (e.RepeatsDaily && ClientDay(e.Date) <= day)
                    || (e.RepeatsWeekly && ClientDay(e.Date) <= day && ClientDay(e.Date).DayOfWeek == day.DayOfWeek));
                var plain = onDay.Select(e =>
                    Localised(api, expanded ? api.Mapper.Map<PlainEventExpanded>(e) : api.Mapper.Map<PlainEvent>(e)));
                return Success(plain.ToList());
            });
        }
        MapWrites<Event, CreateEventRequest, UpdateEventRequest>(signedInEventRoutes, "event", Events, request => request.EventID,
            async (api, calendarEvent, request) =>
            {
                if (calendarEvent.EventID == 0)
                {
                    calendarEvent.OrganisationID = await api.CurrentOrganisationId();
                    calendarEvent.CreationDateUtc = DateTime.UtcNow;
                }
                ApplyEvent(calendarEvent, request);
            },
            (api, calendarEvent) => api.Db.RemoveRange(calendarEvent, calendarEvent.NameTranslation,
                calendarEvent.DescriptionTranslation, calendarEvent.ExternalSiteButtonText, calendarEvent.ExternalSiteButtonLink),
            (calendarEvent, key) => calendarEvent.PictureKey = key, "eventID", calendarEvent => calendarEvent.NameTranslation.DutchText,
            "eventname");

        var hotspotRoutes = app.MapGroup("/api/hotspot");
        var signedInHotspotRoutes = app.MapGroup("/api/hotspot").SignedIn();
        MapReads<Hotspot, PlainHotspot, PlainHotspotExpanded>(hotspotRoutes, "hotspot", "hotspotid", Hotspots);
        MapReads<HotspotGroup, PlainHotspotGroup, PlainHotspotGroupExpanded>(hotspotRoutes, "hotspotgroup", "hotspotgroupid", Groups);
        hotspotRoutes.MapGet("gethotspotswithoutgroup", async (Api api) =>
        {
            var hotspots = await Hotspots(api, await api.CurrentOrganisationId())
                .Where(h => h.HotspotGroupID == null)
                .ToListAsync();
            return Success(hotspots.Select(hotspot => LocalisedAs<PlainHotspot>(api, hotspot)).ToList());
        });
        MapWrites<Hotspot, CreateHotspotRequest, UpdateHotspotRequest>(signedInHotspotRoutes, "hotspot", Hotspots,
            request => request.HotspotID,
            async (api, hotspot, request) =>
            {
                var organisationId = await api.CurrentOrganisationId();
                if (hotspot.HotspotID == 0)
                {
                    hotspot.OrganisationID = organisationId;
                    hotspot.CreationDateUtc = DateTime.UtcNow;
                    var lastOrder = await api.Db.Hotspots
                        .Where(h => h.OrganisationID == organisationId)
                        .MaxAsync(h => (int?)h.Order);
                    hotspot.Order = (lastOrder ?? 0) + 1;
                    hotspot.FileKey = await api.Db.FileKeys.FindAsync(request.FileKeyID) ?? new FileKey { Key = string.Empty };
                }
                if (request.HotspotGroupID != null && !await api.Db.HotspotGroups
                    .AnyAsync(g => g.HotspotGroupID == request.HotspotGroupID && g.OrganisationID == organisationId))
                    throw BadRequest("Categorie niet gevonden");
                ApplyHotspot(hotspot, request);
            },
            (api, hotspot) => api.Db.RemoveRange(hotspot, hotspot.NameTranslation, hotspot.DescriptionTranslation,
                hotspot.ExternalSiteButtonText, hotspot.ExternalSiteButtonLink),
            (hotspot, key) => hotspot.PictureKey = key, "hotspotID", hotspot => hotspot.NameTranslation.DutchText, "hotspotName");
        MapWrites<HotspotGroup, CreateHotspotGroupRequest, UpdateHotspotGroupRequest>(signedInHotspotRoutes, "hotspotgroup", Groups,
            request => request.HotspotGroupID,
            async (api, group, request) =>
            {
                if (group.HotspotGroupID == 0)
                {
                    var organisationId = await api.CurrentOrganisationId();
                    group.OrganisationID = organisationId;
                    group.CreationDateUtc = DateTime.UtcNow;
                    var lastOrder = await api.Db.HotspotGroups
                        .Where(g => g.OrganisationID == organisationId)
                        .MaxAsync(g => (int?)g.Order);
                    group.Order = (lastOrder ?? 0) + 1;
                }
                group.UsesDefaultIcon = request.UsesDefaultIcon;
                group.MarkerIconName = request.MarkerIconName ?? "";
                group.LastUpdateUtc = DateTime.UtcNow;
                group.NameTranslation = Translated(group.NameTranslation,
                    request.NameNL, request.NameGB, request.NameDE, request.NameFR, request.NameES);
            },
            (api, group) =>
            {
                foreach (var hotspot in group.Hotspots)
                    hotspot.HotspotGroupID = null;
                api.Db.RemoveRange(group, group.NameTranslation);
            });
        // The request is validated inside the search, so a park without hotspots answers "Niet gevonden".
        signedInHotspotRoutes.MapPost("sethotspotposition", async (SetHotspotPositionRequest request, Api api) =>
        {
            var hotspots = await Hotspots(api, await api.CurrentOrganisationId()).ToListAsync();
            var hotspot = hotspots.FirstOrDefault(h => h.HotspotID == api.Validated(request).HotspotID)
                ?? throw BadRequest("Niet gevonden");
            var siblings = hotspots.Where(h => h.HotspotGroupID == hotspot.HotspotGroupID).ToList();
            await MoveToPosition(siblings, hotspot, request.Position, (h, order) => h.Order = order, () => api.Db.SaveChangesAsync());
            return Success();
        });
        signedInHotspotRoutes.MapPost("sethotspotgroupposition", async (SetHotspotGroupPositionRequest request, Api api) =>
        {
            var groups = await Groups(api, await api.CurrentOrganisationId()).ToListAsync();
            var group = groups.FirstOrDefault(g => g.HotspotGroupID == api.Validated(request).HotspotGroupID)
                ?? throw BadRequest("Niet gevonden");
            await MoveToPosition(groups, group, request.Position, (g, order) => g.Order = order, () => api.Db.SaveChangesAsync());
            return Success();
        });
        hotspotRoutes.MapPost("submitcontactform", (ContactFormRequest request, Api api) =>
        {
            api.Mail.Send(api.Configuration["ADMIN_EMAIL"] ?? "", $"Contactformulier {request.StoreName}",
                $"{request.Name} <{request.Email}>: {request.Message}");
            return Success();
        });
    }
}
