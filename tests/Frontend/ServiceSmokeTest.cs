using Microsoft.Extensions.DependencyInjection;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Authentication.Requests;

namespace ZenvaVan.Tests.Frontend;

[Collection("Database")]
public class ServiceSmokeTest
{
    [Fact]
    public async Task AdminSignsIn()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var users = dashboard.Services.GetRequiredService<IUserService>();
        var login = await users.TryLoginAsync(new LoginRequest(ApiServer.AdminEmail, ApiServer.AdminPassword));
        Assert.False(string.IsNullOrEmpty(login.Token));
    }
}
