// Stand-in for the back-end API (not part of the libraries): users, sign-in and organisations.
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ZalneVio.Shared.Models;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.API.Responses.Authentication;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using static ZenvaVan.Stubs.Api.Api;

namespace ZenvaVan.Stubs.Api;

public static class Routes
{
    /// <summary>401 unless the request carries a valid token.</summary>
    public static RouteGroupBuilder SignedIn(this RouteGroupBuilder g) =>
        g.AddEndpointFilter(async (ic, next) => ic.HttpContext.User.FindFirst("UserID") != null ? await next(ic) : Results.Unauthorized());

    /// <summary>Signed in and a stored admin flag.</summary>
    public static RouteGroupBuilder Admin(this RouteGroupBuilder g) => g.SignedIn()
        .AddEndpointFilter(async (ic, next) => { await ic.HttpContext.RequestServices.GetRequiredService<Api>().RequireAdmin(); return await next(ic); });

    static async Task<LoginResponse> Login(Api a, ApplicationUser u) => new(await a.TokenFor(u), u.CultureString);

    static async Task NewUser(Api a, string email, string password, string given, string surname, string culture, List<Organisation> orgs)
    {
        if (await a.Users.FindByEmailAsync(email) != null) throw BadRequest("Er bestaat al een account met dit e-mailadres");
        if (orgs.Count == 0) throw BadRequest("Organisatie niet gevonden");
        var user = new ApplicationUser(email, false, orgs[0].OrganisationID, culture ?? "nl-NL") { Organisations = orgs };
        EnsureSucceeded(await a.Users.CreateAsync(user, password));
        EnsureSucceeded(await a.Users.AddClaimsAsync(user, [new Claim("GivenName", given ?? ""), new Claim("Surname", surname ?? "")]));
    }

    public static void MapUsers(WebApplication app)
    {
        var p = app.MapGroup("/authentication");
        var u = app.MapGroup("/authentication").SignedIn();
        var ad = app.MapGroup("/authentication").Admin();

        p.MapPost("login", async (LoginRequest r, Api a) =>
        {
            a.Validated(r);
            var user = await a.Users.FindByEmailAsync(r.Email);
            if (user == null || !await a.Users.CheckPasswordAsync(user, r.Password)) throw BadRequest("Het e-mailadres of wachtwoord is onjuist");
            user.LastLoginUtc = DateTime.UtcNow;
            EnsureSucceeded(await a.Users.UpdateAsync(user));
            return Success(await Login(a, user));
        });
        p.MapPost("register", async (RegisterRequest r, Api a) =>
        {
            a.Validated(r);
            if (await a.Users.FindByEmailAsync(r.Email) != null) throw BadRequest("Er bestaat al een account met dit e-mailadres");
            var orgs = r.CampingNames.Select(n => NewOrganisation(n, true, r.CultureString)).ToList();
            a.Db.Organisations.AddRange(orgs);
            await a.Db.SaveChangesAsync();
            await NewUser(a, r.Email, r.Password, r.FirstName, r.LastName, r.CultureString, orgs);
            return Success();
        });
        p.MapPost("forgotpassword", async ([FromBody] string email, Api a) =>
        {
            if (await a.Users.FindByEmailAsync(email ?? "") is { } user)
                a.Mail.Send(user.Email!, "Wachtwoord vergeten", $"Reset token: {await a.Users.GeneratePasswordResetTokenAsync(user)}");
            return Success();
        });
        p.MapPost("resetpassword", async (ResetPasswordRequest r, Api a) =>
        {
            a.Validated(r);
            var user = await a.Users.FindByEmailAsync(r.Email) ?? throw BadRequest("De wachtwoordvergeten code is ongeldig");
            var result = await a.Users.ResetPasswordAsync(user, r.Token, r.NewPassword);
            if (result.Errors.Any(e => e.Code == "InvalidToken")) throw BadRequest("De wachtwoordvergeten code is ongeldig");
            EnsureSucceeded(result);
            return Success();
        });
        u.MapPost("changepassword", async (ChangePasswordRequest r, Api a) =>
        {
            a.Validated(r);
            var result = await a.Users.ChangePasswordAsync(await a.CurrentUser(), r.OldPassword, r.NewPassword);
            if (result.Errors.Any(e => e.Code == "PasswordMismatch")) throw BadRequest("Het oude wachtwoord is onjuist");
            EnsureSucceeded(result);
            return Success();
        });
        u.MapPost("changeuserinfo", async (UpdateUserInfoRequest r, Api a) =>
        {
            var user = await a.CurrentUser();
            if (r.Email != user.Email && await a.Users.FindByEmailAsync(r.Email ?? "") != null) throw BadRequest("Er bestaat al een account met dit e-mailadres");
            user.Email = user.UserName = r.Email;
            EnsureSucceeded(await a.Users.UpdateAsync(user));
            foreach (var (type, value) in new[] { ("GivenName", r.GivenName), ("Surname", r.SurName) })
            {
                EnsureSucceeded(await a.Users.RemoveClaimsAsync(user, (await a.Users.GetClaimsAsync(user)).Where(c => c.Type == type)));
                EnsureSucceeded(await a.Users.AddClaimAsync(user, new Claim(type, value ?? "")));
            }
            return Success(await Login(a, user));
        });
        u.MapGet("getusers", async (Api a) =>
        {
            var me = await a.CurrentUser();
            var org = me.IsAdmin ? 0 : await a.CurrentOrganisationId();
            return Success(a.Mapper.Map<List<PlainUser>>(await a.Db.Users.Where(x => me.IsAdmin || x.Organisations.Any(o => o.OrganisationID == org)).OrderBy(x => x.Email).ToListAsync()));
        });
        ad.MapGet("getuser", async (string userid, Api a) =>
            Success(a.Mapper.Map<PlainUser>(await a.Users.FindByIdAsync(userid) ?? throw new Fail(404, "Gebruiker niet gevonden"))));
        ad.MapDelete("deleteuser", async (string userid, Api a) =>
        {
            EnsureSucceeded(await a.Users.DeleteAsync(await a.Users.FindByIdAsync(userid) ?? throw new Fail(404, "Gebruiker niet gevonden")));
            return Success();
        });
        u.MapPost("updateuserculture", async ([FromBody] string culture, Api a) =>
        {
            var user = await a.CurrentUser();
            user.CultureString = culture;
            EnsureSucceeded(await a.Users.UpdateAsync(user));
            return Success();
        });
        u.MapGet("getuserculture", async (Api a) => Success((await a.CurrentUser()).CultureString));
        u.MapPost("changeUserOrganisation", async ([FromBody] int organisationID, Api a) =>
        {
            var user = await a.CurrentUser();
            if (!user.IsAdmin && !user.Organisations.Any(o => o.OrganisationID == organisationID)) throw BadRequest("Deze organisatie is niet aan u gekoppeld");
            user.CurrentOrganisationID = (await a.CurrentOrganisation(organisationID)).OrganisationID;
            EnsureSucceeded(await a.Users.UpdateAsync(user));
            return Success(await Login(a, user));
        });
        ad.MapPost("adduser", async (AddUserRequest r, Api a) =>
        {
            a.Validated(r);
            var ids = r.Organisations.Select(o => o.OrganisationID).ToList();
            var orgs = await a.Db.Organisations.Where(o => ids.Contains(o.OrganisationID) && !o.SoftDeleted).ToListAsync();
            var password = r.PasswordByMail ? "Zv-" + Guid.NewGuid().ToString("N")[..12] + "aA1!" : r.Password;
            await NewUser(a, r.Email, password, r.FirstName, r.LastName, "nl-NL", orgs);
            if (r.PasswordByMail) a.Mail.Send(r.Email, "Uw account", $"Uw wachtwoord: {password}");
            return Success();
        });
    }

    static IQueryable<Organisation> Full(this IQueryable<Organisation> q) =>
        q.Include(o => o.CentreCoords).Include(o => o.MapImageTopRightCoords).Include(o => o.MapImageBottomLeftCoords);

    static async Task<Organisation> Load(Api a, int id) =>
        await a.Db.Organisations.Full().FirstOrDefaultAsync(o => o.OrganisationID == id && !o.SoftDeleted) ?? throw BadRequest("Organisatie niet gevonden");

    static void Update(Organisation o, UpdateOrganisationRequest r, bool all)
    {
        o.Name = r.Name; o.CultureString = r.CultureString ?? o.CultureString; o.CampingStreet = r.CampingStreet ?? ""; o.CampingPostalCode = r.CampingPostalCode ?? "";
        o.CampingCity = r.CampingCity ?? ""; o.EmailInvoice = r.EmailInvoice ?? ""; o.EmailContact = r.EmailContact ?? ""; o.PhoneNumber = r.PhoneNumber ?? "";
        o.NumberOfLots = r.NumberOfLots; o.MinimumZoom = r.MinimumZoom; o.MaximumZoom = r.MaximumZoom; o.DefaultZoom = r.DefaultZoom;
        o.CentreCoords = new DbCoords(r.CentreLatitude, r.CentreLongitude);
        o.MapImageTopRightCoords = new DbCoords(r.MapImageTopRightLatitude, r.MapImageTopRightLongitude);
        o.MapImageBottomLeftCoords = new DbCoords(r.MapImageBottomLeftLatitude, r.MapImageBottomLeftLongitude);
        o.MapRotationEnabled = r.MapRotationEnabled;
        o.LastUpdateUtc = DateTime.UtcNow;
        if (all) { o.IsDemo = r.IsDemo; o.SentUpgradeRequest = r.SentUpgradeRequest; o.UseCustomMapInsteadOfEvtara = r.UseCustomMapInsteadOfEvtara; }
    }

    static void Upload(RouteGroupBuilder g, string path, string part, Action<Organisation, string> set) =>
        g.MapPost(path, async (int? organisationID, Api a) =>
        {
            if (organisationID != null && await a.CurrentUser() is var me && !me.IsAdmin && !me.Organisations.Any(o => o.OrganisationID == organisationID)) throw new Fail(403, "Alleen voor beheerders");
            var org = await a.CurrentOrganisation(organisationID);
            set(org, await a.SaveUpload(part));
            await a.Db.SaveChangesAsync();
            return (ApiResponse)Success();
        });

    public static void MapOrganisations(WebApplication app)
    {
        var g = app.MapGroup("/administrative");
        var u = app.MapGroup("/administrative").SignedIn();
        var ad = app.MapGroup("/administrative").Admin();

        u.MapPost("createorganisation", async (CreateOrganisationRequest r, Api a) =>
        {
            a.Validated(r);
            var user = await a.CurrentUser();
            var org = NewOrganisation(r.Name, true, r.CultureString);
            user.Organisations.Add(org);
            await a.Db.SaveChangesAsync();
            user.CurrentOrganisationID = org.OrganisationID;
            await a.Db.SaveChangesAsync();
            return Success(await a.TokenFor(user));
        });
        ad.MapPost("updateorganisation", async (UpdateOrganisationRequest r, Api a) =>
        {
            Update(await Load(a, a.Validated(r).OrganisationID), r, true);
            await a.Db.SaveChangesAsync();
            return Success();
        });
        u.MapPost("updateorganisationbyuser", async (UpdateOrganisationRequest r, Api a) =>
        {
            Update(await Load(a, (await a.CurrentOrganisation()).OrganisationID), a.Validated(r), false);
            await a.Db.SaveChangesAsync();
            return Success();
        });
        g.MapGet("getorganisationinfo", async (Api a) => Success(a.Mapper.Map<PlainOrganisation>(await Load(a, await a.CurrentOrganisationId()))));
        ad.MapGet("getorganisation", async (int organisationid, Api a) => Success(a.Mapper.Map<PlainOrganisation>(await Load(a, organisationid))));
        ad.MapGet("getorganisations", async (Api a) =>
            Success(a.Mapper.Map<List<PlainOrganisation>>(await a.Db.Organisations.Full().Where(o => !o.SoftDeleted).OrderBy(o => o.OrganisationID).ToListAsync())));
        u.MapGet("getorganisationsforuser", async (Api a) =>
            Success(a.Mapper.Map<List<PlainOrganisation>>(await a.Db.Organisations.Full().Where(o => !o.SoftDeleted && o.ApplicationUsers.Any(x => x.Id == a.ClaimValue("UserID"))).OrderBy(o => o.OrganisationID).ToListAsync())));
        g.MapGet("getorganisationname", async (Api a) => Success((await a.CurrentOrganisation()).Name));
        ad.MapDelete("softdeleteorganisation", async ([FromBody] int organisationID, Api a) =>
        {
            var org = await a.CurrentOrganisation(organisationID);
            org.SoftDeleted = true;
            await a.Db.SaveChangesAsync();
            return Success($"Organisatie {org.Name} verwijderd");
        });
        Upload(u, "uploadorganisationmapimage", "mappicture", (o, key) => o.MapImagePictureKey = key);
        Upload(u, "uploadmapimage", "mappicture", (o, key) => o.MapImagePictureKey = key);
        Upload(u, "uploadorganisationpicture", "profilepicture", (o, key) => o.PictureKey = key);
        Upload(u, "uploadpicture", "profilepicture", (o, key) => o.PictureKey = key);
        u.MapPost("sendupgraderequestmail", async (UpgradeRequest r, Api a) =>
        {
            a.Validated(r);
            var org = await a.CurrentOrganisation();
            org.SentUpgradeRequest = true;
            await a.Db.SaveChangesAsync();
            a.Mail.Send(a.Configuration["ADMIN_EMAIL"] ?? "", $"Upgrade-aanvraag {org.Identifier}",
                $"{r.CampingName}, {r.CampingStreet}, {r.CampingPostalCode} {r.CampingCity}; tel. {r.PhoneNumber}; contact {r.EmailContact}; factuur {r.EmailInvoice}; " +
                $"plaatsen: {r.NumberOfLotsAnnual} jaar, {r.NumberOfLotsCamping} camping, {r.NumberOfLotsRental} verhuur");
            return Success();
        });
        u.MapPost("sendcallrequestmail", async (CallRequest r, Api a) =>
        {
            a.Validated(r);
            a.Mail.Send(a.Configuration["ADMIN_EMAIL"] ?? "", $"Terugbelverzoek {(await a.CurrentOrganisation()).Identifier}", $"{r.PhoneNumber} ({r.Preference}), {a.ClaimValue("Email")}");
            return Success();
        });
        g.MapGet("GetMapInfo", async (int? organisationID, Api a) =>
        {
            var id = (await a.CurrentOrganisation(organisationID)).OrganisationID;
            var org = await a.Db.Organisations.AsSplitQuery().Include(o => o.LeafletBoundaryCoords).Include(o => o.MapLocations)
                .Include(o => o.ExceptionZones).ThenInclude(z => z.Vertices).FirstAsync(o => o.OrganisationID == id);
            return Success(new MapInfoResponse(a.Mapper.Map<List<PlainDbCoords>>(org.LeafletBoundaryCoords.OrderBy(c => c.DbCoordsID)),
                a.Mapper.Map<List<PlainMapLocation>>(org.MapLocations.Where(m => !m.IsDeleted).OrderBy(m => m.MapLocationID)),
                a.Mapper.Map<List<PlainExceptionZone>>(org.ExceptionZones.OrderBy(z => z.ExceptionZoneID))));
        });
    }
}
