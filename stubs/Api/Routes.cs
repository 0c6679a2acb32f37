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
    public static RouteGroupBuilder SignedIn(this RouteGroupBuilder routes) =>
        routes.AddEndpointFilter(async (context, next) =>
        {
            if (context.HttpContext.User.FindFirst("UserID") == null)
                return Results.Unauthorized();
            return await next(context);
        });

    /// <summary>Signed in and a stored admin flag.</summary>
    public static RouteGroupBuilder Admin(this RouteGroupBuilder routes) =>
        routes.SignedIn().AddEndpointFilter(async (context, next) =>
        {
            await context.HttpContext.RequestServices.GetRequiredService<Api>().RequireAdmin();
            return await next(context);
        });

    static async Task<LoginResponse> Login(Api api, ApplicationUser user) =>
        new(await api.TokenFor(user), user.CultureString);

    static async Task NewUser(Api api, string email, string password, string givenName, string surname, string culture,
        List<Organisation> organisations)
    {
        if (await api.Users.FindByEmailAsync(email) != null)
            throw BadRequest("Er bestaat al een account met dit e-mailadres");
        if (organisations.Count == 0)
            throw BadRequest("Organisatie niet gevonden");
        var user = new ApplicationUser(email, false, organisations[0].OrganisationID, culture ?? "nl-NL")
        {
            Organisations = organisations,
        };
        EnsureSucceeded(await api.Users.CreateAsync(user, password));
        Claim[] names = [new Claim("GivenName", givenName ?? ""), new Claim("Surname", surname ?? "")];
        EnsureSucceeded(await api.Users.AddClaimsAsync(user, names));
    }

    public static void MapUsers(WebApplication app)
    {
        var publicRoutes = app.MapGroup("/authentication");
        var signedInRoutes = app.MapGroup("/authentication").SignedIn();
        var adminRoutes = app.MapGroup("/authentication").Admin();

        publicRoutes.MapPost("login", async (LoginRequest request, Api api) =>
        {
            api.Validated(request);
            var user = await api.Users.FindByEmailAsync(request.Email);
            if (user == null || !await api.Users.CheckPasswordAsync(user, request.Password))
                throw BadRequest("Het e-mailadres of wachtwoord is onjuist");
            user.LastLoginUtc = DateTime.UtcNow;
            EnsureSucceeded(await api.Users.UpdateAsync(user));
            return Success(await Login(api, user));
        });
        publicRoutes.MapPost("register", async (RegisterRequest request, Api api) =>
        {
            api.Validated(request);
            if (await api.Users.FindByEmailAsync(request.Email) != null)
                throw BadRequest("Er bestaat al een account met dit e-mailadres");
            var organisations = request.CampingNames
                .Select(name => NewOrganisation(name, true, request.CultureString))
                .ToList();
            api.Db.Organisations.AddRange(organisations);
            await api.Db.SaveChangesAsync();
            await NewUser(api, request.Email, request.Password, request.FirstName, request.LastName, request.CultureString,
                organisations);
            return Success();
        });
        publicRoutes.MapPost("forgotpassword", async ([FromBody] string email, Api api) =>
        {
            var user = await api.Users.FindByEmailAsync(email ?? "");
            if (user != null)
            {
                var token = await api.Users.GeneratePasswordResetTokenAsync(user);
                api.Mail.Send(user.Email!, "Wachtwoord vergeten", $"Reset token: {token}");
            }
            return Success();
        });
        publicRoutes.MapPost("resetpassword", async (ResetPasswordRequest request, Api api) =>
        {
            api.Validated(request);
            var user = await api.Users.FindByEmailAsync(request.Email)
                ?? throw BadRequest("De wachtwoordvergeten code is ongeldig");
            var result = await api.Users.ResetPasswordAsync(user, request.Token, request.NewPassword);
            if (result.Errors.Any(error => error.Code == "InvalidToken"))
                throw BadRequest("De wachtwoordvergeten code is ongeldig");
            EnsureSucceeded(result);
            return Success();
        });
        signedInRoutes.MapPost("changepassword", async (ChangePasswordRequest request, Api api) =>
        {
            api.Validated(request);
            var user = await api.CurrentUser();
            var result = await api.Users.ChangePasswordAsync(user, request.OldPassword, request.NewPassword);
            if (result.Errors.Any(error => error.Code == "PasswordMismatch"))
                throw BadRequest("Het oude wachtwoord is onjuist");
            EnsureSucceeded(result);
            return Success();
        });
        signedInRoutes.MapPost("changeuserinfo", async (UpdateUserInfoRequest request, Api api) =>
        {
            var user = await api.CurrentUser();
            if (request.Email != user.Email && await api.Users.FindByEmailAsync(request.Email ?? "") != null)
                throw BadRequest("Er bestaat al een account met dit e-mailadres");
            user.Email = request.Email;
            user.UserName = request.Email;
            EnsureSucceeded(await api.Users.UpdateAsync(user));
            foreach (var (type, value) in new[] { ("GivenName", request.GivenName), ("Surname", request.SurName) })
            {
                var oldClaims = (await api.Users.GetClaimsAsync(user)).Where(claim => claim.Type == type);
                EnsureSucceeded(await api.Users.RemoveClaimsAsync(user, oldClaims));
                EnsureSucceeded(await api.Users.AddClaimAsync(user, new Claim(type, value ?? "")));
            }
            return Success(await Login(api, user));
        });
        signedInRoutes.MapGet("getusers", async (Api api) =>
        {
            var me = await api.CurrentUser();
            var organisationId = me.IsAdmin ? 0 : await api.CurrentOrganisationId();
            var users = await api.Db.Users
                .Where(user => me.IsAdmin || user.Organisations.Any(o => o.OrganisationID == organisationId))
                .OrderBy(user => user.Email)
                .ToListAsync();
            return Success(api.Mapper.Map<List<PlainUser>>(users));
        });
        adminRoutes.MapGet("getuser", async (string userid, Api api) =>
        {
            var user = await api.Users.FindByIdAsync(userid) ?? throw new Fail(404, "Gebruiker niet gevonden");
            return Success(api.Mapper.Map<PlainUser>(user));
        });
        adminRoutes.MapDelete("deleteuser", async (string userid, Api api) =>
        {
            var user = await api.Users.FindByIdAsync(userid) ?? throw new Fail(404, "Gebruiker niet gevonden");
            EnsureSucceeded(await api.Users.DeleteAsync(user));
            return Success();
        });
        signedInRoutes.MapPost("updateuserculture", async ([FromBody] string culture, Api api) =>
        {
            var user = await api.CurrentUser();
            user.CultureString = culture;
            EnsureSucceeded(await api.Users.UpdateAsync(user));
            return Success();
        });
        signedInRoutes.MapGet("getuserculture", async (Api api) => Success((await api.CurrentUser()).CultureString));
        signedInRoutes.MapPost("changeUserOrganisation", async ([FromBody] int organisationID, Api api) =>
        {
            var user = await api.CurrentUser();
            if (!user.IsAdmin && !user.Organisations.Any(o => o.OrganisationID == organisationID))
                throw BadRequest("Deze organisatie is niet aan u gekoppeld");
            var organisation = await api.CurrentOrganisation(organisationID);
            user.CurrentOrganisationID = organisation.OrganisationID;
            EnsureSucceeded(await api.Users.UpdateAsync(user));
            return Success(await Login(api, user));
        });
        adminRoutes.MapPost("adduser", async (AddUserRequest request, Api api) =>
        {
            api.Validated(request);
            var ids = request.Organisations.Select(o => o.OrganisationID).ToList();
            var organisations = await api.Db.Organisations
                .Where(o => ids.Contains(o.OrganisationID) && !o.SoftDeleted)
                .ToListAsync();
            var password = request.PasswordByMail ? "Zv-" + Guid.NewGuid().ToString("N")[..12] + "aA1!" : request.Password;
            await NewUser(api, request.Email, password, request.FirstName, request.LastName, "nl-NL", organisations);
            if (request.PasswordByMail)
                api.Mail.Send(request.Email, "Uw account", $"Uw wachtwoord: {password}");
            return Success();
        });
    }

    static IQueryable<Organisation> WithCoordinates(this IQueryable<Organisation> organisations) =>
        organisations
            .Include(o => o.CentreCoords)
            .Include(o => o.MapImageTopRightCoords)
            .Include(o => o.MapImageBottomLeftCoords);

    static async Task<Organisation> LoadOrganisation(Api api, int organisationId)
    {
        var organisation = await api.Db.Organisations.WithCoordinates()
            .FirstOrDefaultAsync(o => o.OrganisationID == organisationId && !o.SoftDeleted);
        return organisation ?? throw BadRequest("Organisatie niet gevonden");
    }

    /// <summary>Copies the request onto the organisation; the demo and upgrade flags only when byAdmin.</summary>
    static void ApplyUpdate(Organisation organisation, UpdateOrganisationRequest request, bool byAdmin)
    {
        organisation.Name = request.Name;
        organisation.CultureString = request.CultureString ?? organisation.CultureString;
        organisation.CampingStreet = request.CampingStreet ?? "";
        organisation.CampingPostalCode = request.CampingPostalCode ?? "";
        organisation.CampingCity = request.CampingCity ?? "";
        organisation.EmailInvoice = request.EmailInvoice ?? "";
        organisation.EmailContact = request.EmailContact ?? "";
        organisation.PhoneNumber = request.PhoneNumber ?? "";
        organisation.NumberOfLots = request.NumberOfLots;
        organisation.MinimumZoom = request.MinimumZoom;
        organisation.MaximumZoom = request.MaximumZoom;
        organisation.DefaultZoom = request.DefaultZoom;
        organisation.CentreCoords = new DbCoords(request.CentreLatitude, request.CentreLongitude);
        organisation.MapRotationEnabled = request.MapRotationEnabled;
        organisation.LastUpdateUtc = DateTime.UtcNow;
        if (byAdmin)
        {
            organisation.IsDemo = request.IsDemo;
            organisation.SentUpgradeRequest = request.SentUpgradeRequest;
            organisation.UseCustomMapInsteadOfEvtara = request.UseCustomMapInsteadOfEvtara;
            organisation.MapImageTopRightCoords = new DbCoords(request.MapImageTopRightLatitude, request.MapImageTopRightLongitude);
            organisation.MapImageBottomLeftCoords = new DbCoords(request.MapImageBottomLeftLatitude, request.MapImageBottomLeftLongitude);
        }
    }

    /// <summary>A picture upload of the current (or the given, if the user's) organisation.</summary>
    static void MapUpload(RouteGroupBuilder routes, string path, string part, Action<Organisation, string> setKey) =>
        routes.MapPost(path, async (int? organisationID, Api api) =>
        {
            if (organisationID != null)
            {
                var user = await api.CurrentUser();
                if (!user.IsAdmin && !user.Organisations.Any(o => o.OrganisationID == organisationID))
                    throw new Fail(403, "Alleen voor beheerders");
            }
            var organisation = await api.CurrentOrganisation(organisationID);
            setKey(organisation, await api.SaveUpload(part));
            await api.Db.SaveChangesAsync();
            return Success();
        });

    public static void MapOrganisations(WebApplication app)
    {
        var publicRoutes = app.MapGroup("/administrative");
        var signedInRoutes = app.MapGroup("/administrative").SignedIn();
        var adminRoutes = app.MapGroup("/administrative").Admin();

        signedInRoutes.MapPost("createorganisation", async (CreateOrganisationRequest request, Api api) =>
        {
            api.Validated(request);
            var user = await api.CurrentUser();
            var organisation = NewOrganisation(request.Name, true, request.CultureString);
            user.Organisations.Add(organisation);
            await api.Db.SaveChangesAsync();
            user.CurrentOrganisationID = organisation.OrganisationID;
            await api.Db.SaveChangesAsync();
            return Success(await api.TokenFor(user));
        });
        adminRoutes.MapPost("updateorganisation", async (UpdateOrganisationRequest request, Api api) =>
        {
            api.Validated(request);
            ApplyUpdate(await LoadOrganisation(api, request.OrganisationID), request, true);
            await api.Db.SaveChangesAsync();
            return Success();
        });
        signedInRoutes.MapPost("updateorganisationbyuser", async (UpdateOrganisationRequest request, Api api) =>
        {
            var current = await api.CurrentOrganisation();
            var organisation = await LoadOrganisation(api, current.OrganisationID);
            ApplyUpdate(organisation, api.Validated(request), false);
            await api.Db.SaveChangesAsync();
            return Success();
        });
        publicRoutes.MapGet("getorganisationinfo", async (Api api) =>
        {
            var organisation = await LoadOrganisation(api, await api.CurrentOrganisationId());
            return Success(api.Mapper.Map<PlainOrganisation>(organisation));
        });
        adminRoutes.MapGet("getorganisation", async (int organisationid, Api api) =>
        {
            var organisation = await LoadOrganisation(api, organisationid);
            return Success(api.Mapper.Map<PlainOrganisation>(organisation));
        });
        adminRoutes.MapGet("getorganisations", async (Api api) =>
        {
            var organisations = await api.Db.Organisations.WithCoordinates()
                .Where(o => !o.SoftDeleted)
                .OrderBy(o => o.OrganisationID)
                .ToListAsync();
            return Success(api.Mapper.Map<List<PlainOrganisation>>(organisations));
        });
        signedInRoutes.MapGet("getorganisationsforuser", async (Api api) =>
        {
            var userId = api.ClaimValue("UserID");
            var organisations = await api.Db.Organisations.WithCoordinates()
                .Where(o => !o.SoftDeleted && o.ApplicationUsers.Any(user => user.Id == userId))
                .OrderBy(o => o.OrganisationID)
                .ToListAsync();
            return Success(api.Mapper.Map<List<PlainOrganisation>>(organisations));
        });
        publicRoutes.MapGet("getorganisationname", async (Api api) => Success((await api.CurrentOrganisation()).Name));
        adminRoutes.MapDelete("softdeleteorganisation", async ([FromBody] int organisationID, Api api) =>
        {
            var organisation = await api.CurrentOrganisation(organisationID);
            organisation.SoftDeleted = true;
            await api.Db.SaveChangesAsync();
            return Success($"Organisatie {organisation.Name} verwijderd");
        });
        MapUpload(signedInRoutes, "uploadorganisationmapimage", "mappicture", (organisation, key) => organisation.MapImagePictureKey = key);
        MapUpload(signedInRoutes, "uploadmapimage", "mappicture", (organisation, key) => organisation.MapImagePictureKey = key);
        MapUpload(signedInRoutes, "uploadorganisationpicture", "profilepicture", (organisation, key) => organisation.PictureKey = key);
        MapUpload(signedInRoutes, "uploadpicture", "profilepicture", (organisation, key) => organisation.PictureKey = key);
        signedInRoutes.MapPost("sendupgraderequestmail", async (UpgradeRequest request, Api api) =>
        {
            api.Validated(request);
            var organisation = await api.CurrentOrganisation();
            organisation.SentUpgradeRequest = true;
            await api.Db.SaveChangesAsync();
            var body = $"{request.CampingName}, {request.CampingStreet}, {request.CampingPostalCode} {request.CampingCity}; " +
                $"tel. {request.PhoneNumber}; contact {request.EmailContact}; factuur {request.EmailInvoice}; " +
                $"plaatsen: {request.NumberOfLotsAnnual} jaar, {request.NumberOfLotsCamping} camping, " +
                $"{request.NumberOfLotsRental} verhuur";
            api.Mail.Send(api.Configuration["ADMIN_EMAIL"] ?? "", $"Upgrade-aanvraag {organisation.Identifier}", body);
            return Success();
        });
        signedInRoutes.MapPost("sendcallrequestmail", async (CallRequest request, Api api) =>
        {
            api.Validated(request);
            var organisation = await api.CurrentOrganisation();
            api.Mail.Send(api.Configuration["ADMIN_EMAIL"] ?? "", $"Terugbelverzoek {organisation.Identifier}",
                $"{request.PhoneNumber} ({request.Preference}), {api.ClaimValue("Email")}");
            return Success();
        });
        publicRoutes.MapGet("GetMapInfo", async (int? organisationID, Api api) =>
        {
            var organisationId = (await api.CurrentOrganisation(organisationID)).OrganisationID;
            var organisation = await api.Db.Organisations.AsSplitQuery()
                .Include(o => o.LeafletBoundaryCoords)
                .Include(o => o.MapLocations)
                .Include(o => o.ExceptionZones).ThenInclude(z => z.Vertices)
                .FirstAsync(o => o.OrganisationID == organisationId);
            var boundary = organisation.LeafletBoundaryCoords.OrderBy(c => c.DbCoordsID);
            var locations = organisation.MapLocations.Where(m => !m.IsDeleted).OrderBy(m => m.MapLocationID);
            var zones = organisation.ExceptionZones.OrderBy(z => z.ExceptionZoneID);
            return Success(new MapInfoResponse(api.Mapper.Map<List<PlainDbCoords>>(boundary),
                api.Mapper.Map<List<PlainMapLocation>>(locations),
                api.Mapper.Map<List<PlainExceptionZone>>(zones)));
        });
    }
}
