// Stand-in for the back-end API (not part of the libraries): the shared parts of every handler.
using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using AutoMapper;
using FluentValidation;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using ZalneVio.Shared.Extensions;
using ZalneVio.Shared.Models;
using ZenvaVan.Shared.Models.API.Requests.Validators;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Services;

namespace ZenvaVan.Stubs.Api;

/// <summary>A refused request: the status and the message sent in the ApiResponse envelope.</summary>
public class Fail(int status, string message) : Exception(message)
{
    public int Status { get; } = status;
}

public record Mail(string To, string Subject, string Body);

/// <summary>Mails cannot be sent here: they are logged and the last ones kept for tests.</summary>
public class MailRecord(ILogger<MailRecord> logger)
{
    public static ConcurrentQueue<Mail> Sent { get; } = new();

    public void Send(string to, string subject, string body)
    {
        logger.LogInformation("Mail to {To}: {Subject}\n{Body}", to, subject, body);
        Sent.Enqueue(new Mail(to, subject, body));
        while (Sent.Count > 50)
            Sent.TryDequeue(out _);
    }
}

/// <summary>Signs and reads the HS256 tokens; the key comes from the JWT_KEY setting.</summary>
public class Tokens(IConfiguration configuration)
{
    readonly SymmetricSecurityKey key = new(SHA256.HashData(KeySource(configuration["JWT_KEY"])));

    /// <summary>The configured key's bytes, else random ones.</summary>
    static byte[] KeySource(string? configuredKey) =>
        string.IsNullOrEmpty(configuredKey) ? RandomNumberGenerator.GetBytes(32) : Encoding.UTF8.GetBytes(configuredKey);

    public string Write(IDictionary<string, object> claims)
    {
        var payload = new JwtPayload { { "exp", EpochTime.GetIntDate(DateTime.UtcNow.AddDays(7)) } };
        foreach (var claim in claims)
            payload[claim.Key] = claim.Value;
        var header = new JwtHeader(new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
        return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(header, payload));
    }

    public ClaimsPrincipal? Read(string token)
    {
        var parameters = new TokenValidationParameters { ValidateIssuer = false, ValidateAudience = false, IssuerSigningKey = key };
        try
        {
            return new JwtSecurityTokenHandler { MapInboundClaims = false }.ValidateToken(token, parameters, out _);
        }
        catch (Exception)
        {
            return null;
        }
    }
}

/// <summary>Per request: the database, the caller, the current organisation, the language.</summary>
public class Api(DatabaseContext db, UserManager<ApplicationUser> users, IMapper mapper, IHttpContextAccessor httpContextAccessor,
    Tokens tokens, MailRecord mail, IConfiguration configuration)
{
    static readonly Dictionary<Type, IValidator> validators = typeof(LoginRequestValidator).Assembly.GetTypes()
        .Where(type => type.BaseType is { IsGenericType: true } baseType
            && baseType.GetGenericTypeDefinition() == typeof(AbstractValidator<>))
        .ToDictionary(type => type.BaseType!.GetGenericArguments()[0], type => (IValidator)Activator.CreateInstance(type)!);

    public DatabaseContext Db => db;
    public UserManager<ApplicationUser> Users => users;
    public IMapper Mapper => mapper;
    public MailRecord Mail => mail;
    public IConfiguration Configuration => configuration;
    public HttpContext Http => httpContextAccessor.HttpContext!;
    public string Language => Http.Request.Headers["language"].FirstOrDefault() is { Length: > 0 } language ? language : "nl";
    public bool SignedIn => ClaimValue("UserID") != null;
    public string? ClaimValue(string type) => Http.User.FindFirst(type)?.Value;

    public static ApiResponse<T> Success<T>(T value) => new() { IsSuccess = true, Message = "OK", Value = value };
    public static ApiResponse Success() => new() { IsSuccess = true, Message = "OK" };
    public static Fail BadRequest(string message) => new(400, message);

    /// <summary>Runs the project's validator for the body's type; its messages make the 400.</summary>
    public T Validated<T>(T body)
    {
        if (body == null)
            throw BadRequest("Er ging iets mis");
        if (validators.TryGetValue(typeof(T), out var validator))
        {
            var result = validator.Validate(new ValidationContext<object>(body));
            if (!result.IsValid)
                throw BadRequest(string.Join("\n", result.Errors.Select(error => error.ErrorMessage).Distinct()));
        }
        return body;
    }

    public async Task<ApplicationUser> CurrentUser() =>
        await db.Users.Include(u => u.Organisations).FirstOrDefaultAsync(u => u.Id == ClaimValue("UserID")) ?? throw new Fail(401, "");

    public async Task RequireAdmin()
    {
        var user = await CurrentUser();
        if (!user.IsAdmin)
            throw new Fail(403, "Alleen voor beheerders");
    }

    /// <summary>The current organisation: the token's OrganisationID, else the orgidentifier header.</summary>
    public async Task<Organisation> CurrentOrganisation(int? organisationId = null)
    {
        var live = db.Organisations.Where(o => !o.SoftDeleted);
        var identifier = Http.Request.Headers["orgidentifier"].FirstOrDefault();
        if (organisationId == null && int.TryParse(ClaimValue("OrganisationID"), out var claimedId))
            organisationId = claimedId;

        Organisation? organisation;
        if (organisationId != null)
            organisation = await live.FirstOrDefaultAsync(o => o.OrganisationID == organisationId);
        else if (identifier != null)
            organisation = await live.FirstOrDefaultAsync(o => o.Identifier == identifier);
        else
            throw new Fail(401, "");
        return organisation ?? throw BadRequest("Organisatie niet gevonden");
    }

    public async Task<int> CurrentOrganisationId() => (await CurrentOrganisation()).OrganisationID;

    public static Organisation NewOrganisation(string name, bool isDemo, string? culture)
    {
        var identifier = Guid.NewGuid().ToString("N")[..12];
        return new Organisation(name, identifier, string.Empty, isDemo, false, culture ?? "nl-NL", "", "", "", "", "", "", 0,
            ZenvaVan.Shared.ApiSharedConstants.DEFAULT_MIN_ZOOM_NEW_ORG,
            ZenvaVan.Shared.ApiSharedConstants.DEFAULT_MAX_ZOOM_NEW_ORG,
            ZenvaVan.Shared.ApiSharedConstants.DEFAULT_ZOOM_NEW_ORG,
            new PlainDbCoords(0m, 0m), false, false);
    }

    /// <summary>The token with exactly the claims the client reads, for the user's current organisation.</summary>
    public async Task<string> TokenFor(ApplicationUser user)
    {
        var organisation = await db.Organisations.FirstAsync(o => o.OrganisationID == user.CurrentOrganisationID);
        var assigned = await db.Organisations
            .Where(o => !o.SoftDeleted && o.ApplicationUsers.Any(u => u.Id == user.Id))
            .OrderBy(o => o.OrganisationID)
            .ToListAsync();
        var claims = await users.GetClaimsAsync(user);
        return tokens.Write(new Dictionary<string, object>
        {
            ["UserID"] = user.Id,
            ["Roles"] = JsonConvert.SerializeObject(user.IsAdmin ? new[] { "Admin" } : []),
            ["IsDemo"] = organisation.IsDemo ? "true" : "false",
            ["OrganisationID"] = organisation.OrganisationID.ToString(),
            ["OrganisationIdentifier"] = organisation.Identifier,
            ["AssignedOrganisations"] = JsonConvert.SerializeObject(mapper.Map<List<PlainShortOrganisation>>(assigned)),
            ["GivenName"] = claims.FirstOrDefault(c => c.Type == "GivenName")?.Value ?? "",
            ["Surname"] = claims.FirstOrDefault(c => c.Type == "Surname")?.Value ?? "",
            ["Email"] = user.Email ?? "",
        });
    }

    public static void EnsureSucceeded(IdentityResult result)
    {
        if (!result.Succeeded)
            throw BadRequest(string.Join("\n", result.Errors.Select(error => error.Description)));
    }

    /// <summary>Keeps an uploaded part (profilepicture or mappicture) in UPLOADS_DIR; returns its key.</summary>
    public async Task<string> SaveUpload(string part)
    {
        var form = await Http.Request.ReadFormAsync();
        var file = form.Files.FirstOrDefault(f => f.Name.Trim('"') == part) ?? throw BadRequest("Geen afbeelding ontvangen");
        var directory = configuration["UPLOADS_DIR"];
        if (string.IsNullOrEmpty(directory))
            directory = Path.Combine(Path.GetTempPath(), "zenvavan-uploads");
        Directory.CreateDirectory(directory);
        var key = Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName).WithoutStrangeCharacters();
        await using (var stream = File.Create(Path.Combine(directory, key)))
        {
            await file.CopyToAsync(stream);
        }
        return key;
    }
}
