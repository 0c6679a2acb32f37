using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using ZenvaVan.Stubs.Api;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// stubs/Api run in process on a fresh database, with the admin and the example's park map from
/// its settings. Use it in the "Database" collection.
/// </summary>
public sealed class ApiServer : WebApplicationFactory<Program>
{
    public const string AdminEmail = "admin@park.test";
    public const string AdminPassword = "Beheer!2024";

    public ApiServer()
    {
        TestDatabase.UseFresh();
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "ZenvaVan.slnx")))
            root = Path.GetDirectoryName(root)!;
        builder.UseSetting("ADMIN_EMAIL", AdminEmail);
        builder.UseSetting("ADMIN_PASSWORD", AdminPassword);
        builder.UseSetting("JWT_KEY", "a key for the tests of the dashboard library");
        builder.UseSetting("PARK_MAP_FILE", Path.Combine(root, "example", "park.geojson"));
        builder.UseSetting("UPLOADS_DIR", Directory.CreateTempSubdirectory("zenvavan-uploads").FullName);
    }

    /// <summary>
    /// A dashboard whose services talk to this server.
    /// </summary>
    public Dashboard Dashboard() => new(Server.CreateHandler());

    /// <summary>
    /// The last mail the server recorded for an address.
    /// </summary>
    public static Mail LastMailTo(string address) => MailRecord.Sent.Last(m => m.To == address);
}
