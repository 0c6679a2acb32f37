// Stand-in for the back-end API (not part of the libraries): host, settings, start-up data.
using System.Text.Json.Serialization;
using AutoMapper;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using ZalneVio.Shared.Models;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Services;
using ZenvaVan.Stubs.Api;

var builder = WebApplication.CreateBuilder(args);
var cfg = builder.Configuration;
// The database comes from DatabaseContext's own settings (SPECIFIED_CONN_STRING, DevDatabase).
builder.Services.AddDbContext<DatabaseContext>();
builder.Services.AddDataProtection();
builder.Services.AddIdentityCore<ApplicationUser>(o => o.User.RequireUniqueEmail = true)
    .AddEntityFrameworkStores<DatabaseContext>().AddDefaultTokenProviders();
builder.Services.AddSingleton(new MapperConfiguration(c => c.AddProfile<MappingProfile>()).CreateMapper());
builder.Services.AddSingleton<Tokens>().AddSingleton<MailRecord>().AddScoped<Api>().AddHttpContextAccessor();
builder.Services.Configure<JsonOptions>(o => o.SerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles);
builder.Services.Configure<RouteHandlerOptions>(o => o.ThrowOnBadRequest = true);
builder.Services.AddCors(o => o.AddDefaultPolicy(p => p.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()));

var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    var db = scope.ServiceProvider.GetRequiredService<DatabaseContext>();
    db.Database.Migrate();
    await Seed(db, scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>(), cfg);
    ParkMap.Load(db, cfg, app.Logger);
}

app.UseCors();
app.Use(async (ctx, next) =>
{
    if (ctx.Request.Headers.Authorization.FirstOrDefault() is string h && h.StartsWith("Bearer ") &&
        ctx.RequestServices.GetRequiredService<Tokens>().Read(h[7..].Trim()) is { } user)
        ctx.User = user;
    try { await next(); }
    catch (Exception e) when (e is Fail or BadHttpRequestException)
    {
        ctx.Response.StatusCode = e is Fail f ? f.Status : 400;
        await ctx.Response.WriteAsJsonAsync(new ApiResponse { IsSuccess = false, Message = e.Message });
    }
});
Routes.MapUsers(app);
Routes.MapOrganisations(app);
ContentRoutes.Map(app);
FluxRoutes.Map(app);
app.Run();

// The first admin and their organisation come from ADMIN_EMAIL, ADMIN_PASSWORD, ADMIN_ORGANISATION.
static async Task Seed(DatabaseContext db, UserManager<ApplicationUser> users, IConfiguration cfg)
{
    if (cfg["ADMIN_EMAIL"] is not { Length: > 0 } email || await users.FindByEmailAsync(email) != null) return;
    var org = await ParkMap.Organisation(db, cfg["ADMIN_ORGANISATION"] ?? "example-park");
    var admin = new ApplicationUser(email, true, org.OrganisationID, "nl-NL") { Organisations = [org] };
    Api.Check(await users.CreateAsync(admin, cfg["ADMIN_PASSWORD"] ?? throw new InvalidOperationException("ADMIN_PASSWORD is not set")));
}

public partial class Program { }
