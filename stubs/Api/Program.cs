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
var configuration = builder.Configuration;
// The database comes from DatabaseContext's own settings (SPECIFIED_CONN_STRING, DevDatabase).
builder.Services.AddDbContext<DatabaseContext>();
builder.Services.AddDataProtection();
builder.Services.AddIdentityCore<ApplicationUser>(options => options.User.RequireUniqueEmail = true)
    .AddEntityFrameworkStores<DatabaseContext>()
    .AddDefaultTokenProviders();
builder.Services.AddSingleton(new MapperConfiguration(mapper => mapper.AddProfile<MappingProfile>()).CreateMapper());
builder.Services.AddSingleton<Tokens>();
builder.Services.AddSingleton<MailRecord>();
builder.Services.AddScoped<Api>();
builder.Services.AddHttpContextAccessor();
builder.Services.Configure<JsonOptions>(options => options.SerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles);
builder.Services.Configure<RouteHandlerOptions>(options => options.ThrowOnBadRequest = true);
builder.Services.AddCors(options => options.AddDefaultPolicy(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()));

var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    var db = scope.ServiceProvider.GetRequiredService<DatabaseContext>();
    db.Database.Migrate();
    await Seed(db, scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>(), configuration);
    ParkMap.Load(db, configuration, app.Logger);
}

app.UseCors();
app.Use(async (context, next) =>
{
    var authorization = context.Request.Headers.Authorization.FirstOrDefault();
    if (authorization is string header && header.StartsWith("Bearer "))
    {
        var user = context.RequestServices.GetRequiredService<Tokens>().Read(header[7..].Trim());
        if (user != null)
            context.User = user;
    }
    try
    {
        await next();
    }
    catch (Exception exception) when (exception is Fail or BadHttpRequestException)
    {
        context.Response.StatusCode = exception is Fail fail ? fail.Status : 400;
        await context.Response.WriteAsJsonAsync(new ApiResponse { IsSuccess = false, Message = exception.Message });
    }
});
Routes.MapUsers(app);
Routes.MapOrganisations(app);
ContentRoutes.Map(app);
FluxRoutes.Map(app);
app.Run();

// The first admin and their organisation come from ADMIN_EMAIL, ADMIN_PASSWORD, ADMIN_ORGANISATION.
static async Task Seed(DatabaseContext db, UserManager<ApplicationUser> users, IConfiguration configuration)
{
    var email = configuration["ADMIN_EMAIL"];
    if (string.IsNullOrEmpty(email) || await users.FindByEmailAsync(email) != null)
        return;
    var organisation = await ParkMap.Organisation(db, configuration["ADMIN_ORGANISATION"] ?? "example-park");
    var admin = new ApplicationUser(email, true, organisation.OrganisationID, "nl-NL") { Organisations = [organisation] };
    var password = configuration["ADMIN_PASSWORD"] ?? throw new InvalidOperationException("ADMIN_PASSWORD is not set");
    Api.EnsureSucceeded(await users.CreateAsync(admin, password));
}

public partial class Program { }
