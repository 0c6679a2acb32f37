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
    static Translation Tr(Translation? t, string nl, string gb, string de, string fr, string es)
    {
        t ??= new Translation("", "", "", "", "");
        (t.DutchText, t.EnglishText, t.GermanText, t.FrenchText, t.SpanishText) = (nl ?? "", gb ?? "", de ?? "", fr ?? "", es ?? "");
        return t;
    }

    static T Copy<T>(object update) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(update))!;

    static int Id(HttpContext ctx, string name) => int.TryParse(ctx.Request.Query[name], out var id) ? id : throw BadRequest("Geen id opgegeven");

    static async Task<E> One<E>(Api a, IQueryable<E> q, int id) where E : class =>
        await q.FirstOrDefaultAsync(e => EF.Property<int>(e, typeof(E).Name + "ID") == id) ?? throw BadRequest("Niet gevonden");

    /// <summary>Fills the names, descriptions and button texts of the DTOs from the loaded entities in the request's language.</summary>
    static object Loc(Api a, object dto, HashSet<object>? seen = null)
    {
        seen ??= new(ReferenceEqualityComparer.Instance);
        if (!seen.Add(dto)) return dto;
        string L(Translation t) => t?.Translate(a.Language)!;
        switch (dto)
        {
            case IPlainHotspot p:
                var h = a.Db.Hotspots.Local.First(x => x.HotspotID == p.HotspotID);
                p.Description = L(h.DescriptionTranslation);
                if (p is PlainHotspot ph)
                    (ph.Name, ph.PrimaryLanguageName, ph.ExternalSiteButtonText, ph.ExternalSiteButtonLink) = (L(h.NameTranslation), h.NameTranslation.DutchText, L(h.ExternalSiteButtonText), L(h.ExternalSiteButtonLink));
                if (p.HotspotGroup != null) Loc(a, p.HotspotGroup, seen);
                break;
            case PlainHotspotGroup g:
                g.Name = L(a.Db.HotspotGroups.Local.First(x => x.HotspotGroupID == g.HotspotGroupID).NameTranslation);
                foreach (var x in g.Hotspots ?? []) Loc(a, x, seen);
                break;
            case PlainHotspotGroupExpanded g:
                foreach (var x in g.Hotspots ?? []) Loc(a, x, seen);
                break;
            case IPlainEvent p:
                var e = a.Db.Events.Local.First(x => x.EventID == p.EventID);
                p.Description = L(e.DescriptionTranslation);
                if (p is PlainEvent pe)
                    (pe.Name, pe.ExternalSiteButtonText, pe.ExternalSiteButtonLink) = (L(e.NameTranslation), L(e.ExternalSiteButtonText), L(e.ExternalSiteButtonLink));
                break;
        }
        return dto;
    }

    /// <summary>The four reads of one kind: list, list with translations, one, one with translations.</summary>
    static void Reads<E, P, X>(RouteGroupBuilder g, string name, string idName, Func<Api, int, IQueryable<E>> query) where E : class
    {
        g.MapGet($"get{name}s", async (Api a) => Success((await query(a, await a.CurrentOrganisationId()).ToListAsync()).Select(e => (P)Loc(a, a.Mapper.Map<P>(e)!)).ToList()));
        g.MapGet($"get{name}swithtranslations", async (Api a) => Success((await query(a, await a.CurrentOrganisationId()).ToListAsync()).Select(e => (X)Loc(a, a.Mapper.Map<X>(e)!)).ToList()));
        g.MapGet($"get{name}", async (HttpContext ctx, Api a) => Success((P)Loc(a, a.Mapper.Map<P>(await One(a, query(a, await a.CurrentOrganisationId()), Id(ctx, idName)))!)));
        g.MapGet($"get{name}withtranslations", async (HttpContext ctx, Api a) => Success((X)Loc(a, a.Mapper.Map<X>(await One(a, query(a, await a.CurrentOrganisationId()), Id(ctx, idName)))!)));
    }

    /// <summary>Create, update, delete, picture upload and id-by-Dutch-name of one kind.</summary>
    static void Writes<E, C, U>(RouteGroupBuilder u, string name, Func<Api, int, IQueryable<E>> query, Func<U, int> id, Func<Api, E, C, Task> apply, Action<Api, E> remove,
        Action<E, string>? picture = null, string? pictureId = null, Func<E, string>? dutchName = null, string? nameQuery = null) where E : class, new()
    {
        u.MapPost($"create{name}", async (C r, Api a) =>
        {
            var e = new E();
            await apply(a, e, a.Validated(r));
            a.Db.Add(e);
            await a.Db.SaveChangesAsync();
            return Success();
        });
        u.MapPost($"update{name}", async (U r, Api a) =>
        {
            await apply(a, await One(a, query(a, await a.CurrentOrganisationId()), id(a.Validated(r))), Copy<C>(r));
            await a.Db.SaveChangesAsync();
            return Success();
        });
        u.MapDelete($"delete{name}", async ([FromBody] int id, Api a) =>
        {
            remove(a, await One(a, query(a, await a.CurrentOrganisationId()), id));
            await a.Db.SaveChangesAsync();
            return Success();
        });
        if (picture != null)
            u.MapPost("uploadpicture", async (HttpContext ctx, Api a) =>
            {
                picture(await One(a, query(a, await a.CurrentOrganisationId()), Id(ctx, pictureId!)), await a.SaveUpload("profilepicture"));
                await a.Db.SaveChangesAsync();
                return Success();
            });
        if (dutchName != null)
            u.MapGet($"get{name}id", async (HttpContext ctx, Api a) =>
            {
                var wanted = ctx.Request.Query[nameQuery!].ToString();
                var all = await query(a, await a.CurrentOrganisationId()).ToListAsync();
                var ids = all.Where(e => dutchName(e) == wanted).Select(e => a.Db.Entry(e).Property<int>(typeof(E).Name + "ID").CurrentValue).ToList();
                return Success(ids.Count > 0 ? ids.Max() : throw BadRequest("Niet gevonden"));
            });
    }

    /// <summary>Moves one item to a 1-based position among its siblings and renumbers them.</summary>
    static async Task Position<E>(List<E> siblings, E item, int position, Action<E, int> setOrder, Func<Task> save)
    {
        siblings.Remove(item);
        siblings.Insert(Math.Clamp(position - 1, 0, siblings.Count), item);
        for (int i = 0; i < siblings.Count; i++) setOrder(siblings[i], i + 1);
        await save();
    }

    static IQueryable<Event> Events(Api a, int org) => a.Db.Events.Include(e => e.NameTranslation).Include(e => e.DescriptionTranslation)
        .Include(e => e.ExternalSiteButtonText).Include(e => e.ExternalSiteButtonLink)
        .Where(e => e.OrganisationID == org && (a.SignedIn || e.IsVisible)).OrderBy(e => e.Date).ThenBy(e => e.EventID);

    static IQueryable<Hotspot> Hotspots(Api a, int org) => a.Db.Hotspots.Include(h => h.NameTranslation).Include(h => h.DescriptionTranslation)
        .Include(h => h.ExternalSiteButtonText).Include(h => h.ExternalSiteButtonLink).Include(h => h.HotspotGroup).ThenInclude(g => g.NameTranslation)
        .Where(h => h.OrganisationID == org).OrderBy(h => h.Order).ThenBy(h => h.HotspotID);

    static IQueryable<HotspotGroup> Groups(Api a, int org) => a.Db.HotspotGroups.AsSplitQuery().Include(g => g.NameTranslation)
        .Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.NameTranslation).Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.DescriptionTranslation)
        .Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.ExternalSiteButtonText).Include(g => g.Hotspots.OrderBy(h => h.Order)).ThenInclude(h => h.ExternalSiteButtonLink)
        .Where(g => g.OrganisationID == org).OrderBy(g => g.Order).ThenBy(g => g.HotspotGroupID);

    /// <summary>The day the client means: it sends local midnight as FILETIME, so the UTC instant may fall on the evening before.</summary>
    static DateTime Day(DateTime instant) => instant.AddHours(12).Date;

    public static void Map(WebApplication app)
    {
        var eg = app.MapGroup("/event");
        var eu = app.MapGroup("/event").SignedIn();
        Reads<Event, PlainEvent, PlainEventExpanded>(eg, "event", "eventid", Events);
        foreach (var (path, expanded) in new[] { ("geteventsbydate", false), ("geteventsbydatewithtranslations", true) })
            eg.MapGet(path, async (long unixTimestamp, Api a) =>
            {
                var day = Day(DateTime.FromFileTimeUtc(unixTimestamp));
                var events = (await Events(a, await a.CurrentOrganisationId()).ToListAsync()).Where(e => Day(e.Date) == day
                    || (e.RepeatsDaily && Day(e.Date) <= day) || (e.RepeatsWeekly && Day(e.Date) <= day && Day(e.Date).DayOfWeek == day.DayOfWeek));
                return Success(events.Select(e => Loc(a, expanded ? a.Mapper.Map<PlainEventExpanded>(e) : a.Mapper.Map<PlainEvent>(e))).ToList());
            });
        Writes<Event, CreateEventRequest, UpdateEventRequest>(eu, "event", Events, r => r.EventID, async (a, e, r) =>
        {
            if (e.EventID == 0) (e.OrganisationID, e.CreationDateUtc) = (await a.CurrentOrganisationId(), DateTime.UtcNow);
            (e.Latitude, e.Longitude, e.MarkerIconName, e.Date, e.IsVisible) = (r.Latitude, r.Longitude, r.MarkerIconName, r.Date.ToUniversalTime(), r.IsVisible);
            (e.StartingTimeUtc, e.EndingTimeUtc) = (r.StartTimeUtc?.ToDateTime(), r.EndTimeUtc?.ToDateTime());
            (e.RepeatsDaily, e.RepeatsWeekly, e.AllowOnlineEnroll, e.MaxParticipants, e.CurrentParticipants) = (r.RepeatsDaily, r.RepeatsWeekly, r.AllowOnlineEnroll, r.MaxParticipants, r.CurrentParticipants);
            (e.HasButtonToExternalSite, e.LastUpdateUtc) = (r.HasButtonToExternalSite, DateTime.UtcNow);
            e.NameTranslation = Tr(e.NameTranslation, r.NameNL, r.NameGB, r.NameDE, r.NameFR, r.NameES);
            e.DescriptionTranslation = Tr(e.DescriptionTranslation, r.DescriptionNL, r.DescriptionGB, r.DescriptionDE, r.DescriptionFR, r.DescriptionES);
            e.ExternalSiteButtonText = Tr(e.ExternalSiteButtonText, r.ExternalSiteButtonTextNL, r.ExternalSiteButtonTextGB, r.ExternalSiteButtonTextDE, r.ExternalSiteButtonTextFR, r.ExternalSiteButtonTextES);
            e.ExternalSiteButtonLink = Tr(e.ExternalSiteButtonLink, r.ExternalSiteButtonLinkNL, r.ExternalSiteButtonLinkGB, r.ExternalSiteButtonLinkDE, r.ExternalSiteButtonLinkFR, r.ExternalSiteButtonLinkES);
        }, (a, e) => a.Db.RemoveRange(e, e.NameTranslation, e.DescriptionTranslation, e.ExternalSiteButtonText, e.ExternalSiteButtonLink),
            (e, key) => e.PictureKey = key, "eventID", e => e.NameTranslation.DutchText, "eventname");

        var hg = app.MapGroup("/api/hotspot");
        var hu = app.MapGroup("/api/hotspot").SignedIn();
        Reads<Hotspot, PlainHotspot, PlainHotspotExpanded>(hg, "hotspot", "hotspotid", Hotspots);
        Reads<HotspotGroup, PlainHotspotGroup, PlainHotspotGroupExpanded>(hg, "hotspotgroup", "hotspotgroupid", Groups);
        hg.MapGet("gethotspotswithoutgroup", async (Api a) =>
            Success((await Hotspots(a, await a.CurrentOrganisationId()).Where(h => h.HotspotGroupID == null).ToListAsync()).Select(h => (PlainHotspot)Loc(a, a.Mapper.Map<PlainHotspot>(h))).ToList()));
        Writes<Hotspot, CreateHotspotRequest, UpdateHotspotRequest>(hu, "hotspot", Hotspots, r => r.HotspotID, async (a, h, r) =>
        {
            var org = await a.CurrentOrganisationId();
            if (h.HotspotID == 0)
            {
                (h.OrganisationID, h.CreationDateUtc) = (org, DateTime.UtcNow);
                h.Order = (await a.Db.Hotspots.Where(x => x.OrganisationID == org).MaxAsync(x => (int?)x.Order) ?? 0) + 1;
                h.FileKey = await a.Db.FileKeys.FindAsync(r.FileKeyID) ?? new FileKey { Key = string.Empty };
            }
            if (r.HotspotGroupID != null && !await a.Db.HotspotGroups.AnyAsync(g => g.HotspotGroupID == r.HotspotGroupID && g.OrganisationID == org)) throw BadRequest("Categorie niet gevonden");
            (h.Latitude, h.Longitude, h.HotspotGroupID, h.MarkerIconName, h.IsVisible, h.DefaultVisible) = (r.Latitude, r.Longitude, r.HotspotGroupID, r.MarkerIconName ?? "", r.IsVisible, r.DefaultVisible);
            (h.HasOpeningTimes, h.HasButtonToExternalSite, h.LastUpdateUtc) = (r.HasOpeningTimes, r.HasButtonToExternalSite, DateTime.UtcNow);
            var t = r.OpeningTimes;
            h.OpeningTimes = new OpeningTimes(t?.Monday ?? new(r.MonStartTimeUtc, r.MonEndTimeUtc, r.IsClosedMon), t?.Tuesday ?? new(r.TueStartTimeUtc, r.TueEndTimeUtc, r.IsClosedTue),
                t?.Wednesday ?? new(r.WedStartTimeUtc, r.WedEndTimeUtc, r.IsClosedWed), t?.Thursday ?? new(r.ThuStartTimeUtc, r.ThuEndTimeUtc, r.IsClosedThu),
                t?.Friday ?? new(r.FriStartTimeUtc, r.FriEndTimeUtc, r.IsClosedFri), t?.Saturday ?? new(r.SatStartTimeUtc, r.SatEndTimeUtc, r.IsClosedSat),
                t?.Sunday ?? new(r.SunStartTimeUtc, r.SunEndTimeUtc, r.IsClosedSun));
            h.NameTranslation = Tr(h.NameTranslation, r.NameNL, r.NameGB, r.NameDE, r.NameFR, r.NameES);
            h.DescriptionTranslation = Tr(h.DescriptionTranslation, r.DescriptionNL, r.DescriptionGB, r.DescriptionDE, r.DescriptionFR, r.DescriptionES);
            h.ExternalSiteButtonText = Tr(h.ExternalSiteButtonText, r.ExternalSiteButtonTextNL, r.ExternalSiteButtonTextGB, r.ExternalSiteButtonTextDE, r.ExternalSiteButtonTextFR, r.ExternalSiteButtonTextES);
            h.ExternalSiteButtonLink = Tr(h.ExternalSiteButtonLink, r.ExternalSiteButtonLinkNL, r.ExternalSiteButtonLinkGB, r.ExternalSiteButtonLinkDE, r.ExternalSiteButtonLinkFR, r.ExternalSiteButtonLinkES);
        }, (a, h) => a.Db.RemoveRange(h, h.NameTranslation, h.DescriptionTranslation, h.ExternalSiteButtonText, h.ExternalSiteButtonLink),
            (h, key) => h.PictureKey = key, "hotspotID", h => h.NameTranslation.DutchText, "hotspotName");
        Writes<HotspotGroup, CreateHotspotGroupRequest, UpdateHotspotGroupRequest>(hu, "hotspotgroup", Groups, r => r.HotspotGroupID, async (a, g, r) =>
        {
            if (g.HotspotGroupID == 0)
            {
                var org = await a.CurrentOrganisationId();
                (g.OrganisationID, g.CreationDateUtc) = (org, DateTime.UtcNow);
                g.Order = (await a.Db.HotspotGroups.Where(x => x.OrganisationID == org).MaxAsync(x => (int?)x.Order) ?? 0) + 1;
            }
            (g.UsesDefaultIcon, g.MarkerIconName, g.LastUpdateUtc) = (r.UsesDefaultIcon, r.MarkerIconName ?? "", DateTime.UtcNow);
            g.NameTranslation = Tr(g.NameTranslation, r.NameNL, r.NameGB, r.NameDE, r.NameFR, r.NameES);
        }, (a, g) =>
        {
            foreach (var h in g.Hotspots) h.HotspotGroupID = null;
            a.Db.RemoveRange(g, g.NameTranslation);
        });
        hu.MapPost("sethotspotposition", async (SetHotspotPositionRequest r, Api a) =>
        {
            var all = await Hotspots(a, await a.CurrentOrganisationId()).ToListAsync();
            var item = all.FirstOrDefault(h => h.HotspotID == a.Validated(r).HotspotID) ?? throw BadRequest("Niet gevonden");
            await Position(all.Where(h => h.HotspotGroupID == item.HotspotGroupID).ToList(), item, r.Position, (h, i) => h.Order = i, () => a.Db.SaveChangesAsync());
            return Success();
        });
        hu.MapPost("sethotspotgroupposition", async (SetHotspotGroupPositionRequest r, Api a) =>
        {
            var all = await Groups(a, await a.CurrentOrganisationId()).ToListAsync();
            var item = all.FirstOrDefault(g => g.HotspotGroupID == a.Validated(r).HotspotGroupID) ?? throw BadRequest("Niet gevonden");
            await Position(all, item, r.Position, (g, i) => g.Order = i, () => a.Db.SaveChangesAsync());
            return Success();
        });
        hg.MapPost("submitcontactform", (ContactFormRequest r, Api a) =>
        {
            a.Mail.Send(a.Configuration["ADMIN_EMAIL"] ?? "", $"Contactformulier {r.StoreName}", $"{r.Name} <{r.Email}>: {r.Message}");
            return Success();
        });
    }
}
