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
public class MailRecord(ILogger<MailRecord> log)
{
    public static ConcurrentQueue<Mail> Sent { get; } = new();

    public void Send(string to, string subject, string body)
    {
        log.LogInformation("Mail to {To}: {Subject}\n{Body}", to, subject, body);
        Sent.Enqueue(new Mail(to, subject, body));
        while (Sent.Count > 50) Sent.TryDequeue(out _);
    }
}

/// <summary>Signs and reads the HS256 tokens; the key comes from the JWT_KEY setting.</summary>
public class Tokens(IConfiguration cfg)
{
    readonly SymmetricSecurityKey key = new(SHA256.HashData(cfg["JWT_KEY"] is { Length: > 0 } k ? Encoding.UTF8.GetBytes(k) : RandomNumberGenerator.GetBytes(32)));

    public string Write(IDictionary<string, object> claims)
    {
        var payload = new JwtPayload { { "exp", EpochTime.GetIntDate(DateTime.UtcNow.AddDays(7)) } };
        foreach (var c in claims) payload[c.Key] = c.Value;
        return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(new JwtHeader(new SigningCredentials(key, SecurityAlgorithms.HmacSha256)), payload));
    }

    public ClaimsPrincipal? Read(string token)
    {
        try
        {
            return new JwtSecurityTokenHandler { MapInboundClaims = false }.ValidateToken(token, new TokenValidationParameters
            { ValidateIssuer = false, ValidateAudience = false, IssuerSigningKey = key }, out _);
        }
        catch (Exception) { return null; }
    }
}

/// <summary>Per request: the database, the caller, the current organisation, the language.</summary>
public class Api(DatabaseContext db, UserManager<ApplicationUser> users, IMapper mapper, IHttpContextAccessor http, Tokens tokens, MailRecord mail, IConfiguration cfg)
{
    static readonly Dictionary<Type, IValidator> validators = typeof(LoginRequestValidator).Assembly.GetTypes()
        .Where(t => t.BaseType is { IsGenericType: true } b && b.GetGenericTypeDefinition() == typeof(AbstractValidator<>))
        .ToDictionary(t => t.BaseType!.GetGenericArguments()[0], t => (IValidator)Activator.CreateInstance(t)!);

    public DatabaseContext Db => db;
    public UserManager<ApplicationUser> Users => users;
    public IMapper Map => mapper;
    public MailRecord Mail => mail;
    public IConfiguration Cfg => cfg;
    public HttpContext Http => http.HttpContext!;
    public string Lang => Http.Request.Headers["language"].FirstOrDefault() is { Length: > 0 } l ? l : "nl";
    public string? Claim(string type) => Http.User.FindFirst(type)?.Value;
    public bool SignedIn => Claim("UserID") != null;

    public static ApiResponse<T> R<T>(T value) => new() { IsSuccess = true, Message = "OK", Value = value };
    public static ApiResponse Done() => new() { IsSuccess = true, Message = "OK" };
    public static Fail Bad(string message) => new(400, message);

    /// <summary>Runs the project's validator for the body's type; its messages make the 400.</summary>
    public T Valid<T>(T body)
    {
        if (body == null) throw Bad("Er ging iets mis");
        if (validators.TryGetValue(typeof(T), out var v))
        {
            var result = v.Validate(new ValidationContext<object>(body));
            if (!result.IsValid) throw Bad(string.Join("\n", result.Errors.Select(e => e.ErrorMessage).Distinct()));
        }
        return body;
    }

    public async Task<ApplicationUser> Me() =>
        await db.Users.Include(u => u.Organisations).FirstOrDefaultAsync(u => u.Id == Claim("UserID")) ?? throw new Fail(401, "");

    public async Task Admin()
    {
        if (!(await Me()).IsAdmin) throw new Fail(403, "Alleen voor beheerders");
    }

    /// <summary>The current organisation: the token's OrganisationID, else the orgidentifier header.</summary>
    public async Task<Organisation> Org(int? id = null)
    {
        var live = db.Organisations.Where(o => !o.SoftDeleted);
        var header = Http.Request.Headers["orgidentifier"].FirstOrDefault();
        if (id == null && int.TryParse(Claim("OrganisationID"), out var claimed)) id = claimed;
        var org = id != null ? await live.FirstOrDefaultAsync(o => o.OrganisationID == id)
            : header != null ? await live.FirstOrDefaultAsync(o => o.Identifier == header)
            : throw new Fail(401, "");
        return org ?? throw Bad("Organisatie niet gevonden");
    }

    public async Task<int> OrgId() => (await Org()).OrganisationID;

    public static Organisation NewOrganisation(string name, bool isDemo, string? culture) =>
        new(name, Guid.NewGuid().ToString("N")[..12], string.Empty, isDemo, false, culture ?? "nl-NL", "", "", "", "", "", "", 0,
            ZenvaVan.Shared.ApiSharedConstants.DEFAULT_MIN_ZOOM_NEW_ORG, ZenvaVan.Shared.ApiSharedConstants.DEFAULT_MAX_ZOOM_NEW_ORG,
            ZenvaVan.Shared.ApiSharedConstants.DEFAULT_ZOOM_NEW_ORG, new PlainDbCoords(0m, 0m), false, false);

    /// <summary>The token with exactly the claims the client reads, for the user's current organisation.</summary>
    public async Task<string> Token(ApplicationUser u)
    {
        var org = await db.Organisations.FirstAsync(o => o.OrganisationID == u.CurrentOrganisationID);
        var assigned = await db.Organisations.Where(o => !o.SoftDeleted && o.ApplicationUsers.Any(a => a.Id == u.Id)).OrderBy(o => o.OrganisationID).ToListAsync();
        var claims = await users.GetClaimsAsync(u);
        return tokens.Write(new Dictionary<string, object>
        {
            ["UserID"] = u.Id,
            ["Roles"] = JsonConvert.SerializeObject(u.IsAdmin ? new[] { "Admin" } : []),
            ["IsDemo"] = org.IsDemo ? "true" : "false",
            ["OrganisationID"] = org.OrganisationID.ToString(),
            ["OrganisationIdentifier"] = org.Identifier,
            ["AssignedOrganisations"] = JsonConvert.SerializeObject(mapper.Map<List<PlainShortOrganisation>>(assigned)),
            ["GivenName"] = claims.FirstOrDefault(c => c.Type == "GivenName")?.Value ?? "",
            ["Surname"] = claims.FirstOrDefault(c => c.Type == "Surname")?.Value ?? "",
            ["Email"] = u.Email ?? "",
        });
    }

    public static void Check(IdentityResult result)
    {
        if (!result.Succeeded) throw Bad(string.Join("\n", result.Errors.Select(e => e.Description)));
    }

    /// <summary>Keeps an uploaded part (profilepicture or mappicture) in UPLOADS_DIR; returns its key.</summary>
    public async Task<string> Upload(string part)
    {
        var form = await Http.Request.ReadFormAsync();
        var file = form.Files.FirstOrDefault(f => f.Name.Trim('"') == part) ?? throw Bad("Geen afbeelding ontvangen");
        var dir = cfg["UPLOADS_DIR"] is { Length: > 0 } d ? d : Path.Combine(Path.GetTempPath(), "zenvavan-uploads");
        Directory.CreateDirectory(dir);
        var key = Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName).WithoutStrangeCharacters();
        await using (var stream = File.Create(Path.Combine(dir, key))) await file.CopyToAsync(stream);
        return key;
    }
}
