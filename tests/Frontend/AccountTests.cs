using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using ZenvaVan.Frontend.Shared;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Authentication.Requests;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The own-account jobs F1, F2 and F4 through the library's components against stubs/Api.
/// </summary>
[Collection("Database")]
public class AccountTests
{
    /// <summary>Types the values into the component's inputs, in order, and submits its form.</summary>
    internal static void Fill<T>(IRenderedComponent<T> cut, params string[] values) where T : IComponent
    {
        var inputs = cut.FindAll("input:not([type=file]):not([type=checkbox])");
        for (var i = 0; i < values.Length; i++) inputs[i].Change(values[i]);
        cut.Find("form").Submit();
    }

    /// <summary>Signs in as the dashboard does after LoginForm: the token is processed by the session service.</summary>
    internal static async Task SignIn(Dashboard dashboard, string email, string password)
    {
        var login = await dashboard.Services.GetRequiredService<IUserService>().TryLoginAsync(new LoginRequest(email, password));
        await dashboard.Services.GetRequiredService<IUserSessionService>().ProcessJWTAsync(login.Token, login.CultureString);
    }

    [Fact]
    public async Task F1_SignInWithLoginFormGivesTheTokensClaimsAndAdmin_SignOutRemovesTheToken()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var nav = dashboard.Services.GetRequiredService<NavigationManager>();
        var auth = dashboard.Services.GetRequiredService<AuthenticationStateProvider>();
        dashboard.Render<RequireLogin>();
        Assert.EndsWith("/authentication/login", nav.Uri);

        var login = dashboard.Render<LoginForm>();
        Fill(login, ApiServer.AdminEmail, "Onjuist!2024");
        login.WaitForAssertion(() => Assert.Contains("Het e-mailadres of wachtwoord is onjuist", login.Find(".mud-alert").TextContent));
        Fill(login, ApiServer.AdminEmail, ApiServer.AdminPassword);
        login.WaitForAssertion(() => Assert.EndsWith("/admin", nav.Uri));

        var user = (await auth.GetAuthenticationStateAsync()).User;
        Assert.True(user.Identity!.IsAuthenticated);
        Assert.True(BlazorUtils.IsAdmin(await auth.GetAuthenticationStateAsync()));
        var org = await dashboard.Services.GetRequiredService<IAdministrationService>().GetCurrentOrganisationInfoAsync();
        Assert.Equal("example-park", org.Identifier);
        Assert.Equal(org.OrganisationID.ToString(), user.FindFirst("OrganisationID")!.Value);
        dashboard.Render<RequireLogin>();
        Assert.EndsWith("/admin", nav.Uri);

        await dashboard.Renderer.Dispatcher.InvokeAsync(() => dashboard.Services.GetRequiredService<IUserSessionService>().LogoutAsync());
        Assert.False(await dashboard.Storage.ContainKeyAsync("access_token"));
        Assert.False((await auth.GetAuthenticationStateAsync()).User.Identity?.IsAuthenticated ?? false);
        Assert.Equal(ZenvaVan.Shared.ApiSharedConstants.GetHardcodedUnauthorizedUrl(), nav.Uri);
    }
}
