/*
 * Each test starts an ApiServer, opens a dashboard on it and renders real components with bUnit,
 * filling inputs by position and submitting forms through the helpers below. Server replies arrive
 * asynchronously, so results are checked with WaitForAssertion or WaitForElement, which retry on
 * each render until they pass or time out. Mails are read from the static MailRecord.Sent list,
 * which is how the reset test gets its token.
 */
using System.Globalization;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor;
using ZenvaVan.Frontend.Shared;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Stubs.Api;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// Sign-in, the forgotten password and the own account through the library's components against stubs/Api.
/// </summary>
[Collection("Database")]
public class AccountTests
{
    /// <summary>Types the values into the component's text inputs, in order.</summary>
    internal static void Type<T>(IRenderedComponent<T> cut, params string[] values) where T : IComponent
    {
        // Only text-like inputs match, in document order, so the i-th value lands in the i-th
        // field. Inputs beyond the values keep their contents, and more values than inputs throw
        // an index error.
        var inputs = cut.FindAll("input:not([type=file]):not([type=checkbox])");
        for (var i = 0; i < values.Length; i++) inputs[i].Change(values[i]);
    }

    /// <summary>Types the values and submits the component's form.</summary>
    internal static void Fill<T>(IRenderedComponent<T> cut, params string[] values) where T : IComponent
    {
        Type(cut, values);
        cut.Find("form").Submit();
    }

    /// <summary>The newest mail the server recorded, once there is one newer than <paramref name="before"/>.</summary>
    internal static Mail MailAfter<T>(IRenderedComponent<T> cut, Mail? before) where T : IComponent
    {
        // The check compares references. With no earlier mail, before is null and LastOrDefault
        // also gives null, so it waits for the first mail. A new mail that looks identical to the
        // old one still counts.
        cut.WaitForAssertion(() => Assert.NotSame(before, MailRecord.Sent.LastOrDefault()));
        return MailRecord.Sent.Last();
    }

    [Fact]
    public async Task SignInWithLoginFormGivesTheTokensClaimsAndAdmin_SignOutRemovesTheToken()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var nav = dashboard.Get<NavigationManager>();
        var auth = dashboard.Get<AuthenticationStateProvider>();
        dashboard.Render<RequireLogin>();
        Assert.EndsWith("/authentication/login", nav.Uri);

        var login = dashboard.Render<LoginForm>();
        // A wrong password makes the login route throw its BadRequest. The middleware returns that
        // message, and the form shows it in its alert.
        Fill(login, ApiServer.AdminEmail, "Onjuist!2024");
        login.WaitForAssertion(() => Assert.Contains("Het e-mailadres of wachtwoord is onjuist", login.Find(".mud-alert").TextContent));
        Fill(login, ApiServer.AdminEmail, ApiServer.AdminPassword);
        login.WaitForAssertion(() => Assert.EndsWith("/admin", nav.Uri));

        var user = (await auth.GetAuthenticationStateAsync()).User;
        Assert.True(user.Identity!.IsAuthenticated);
        Assert.True(BlazorUtils.IsAdmin(await auth.GetAuthenticationStateAsync()));
        var org = await dashboard.Get<IAdministrationService>().GetCurrentOrganisationInfoAsync();
        Assert.Equal("example-park", org.Identifier);
        // The token's OrganisationID claim must equal the ID of the organisation that the API
        // reports as current.
        Assert.Equal(org.OrganisationID.ToString(), user.FindFirst("OrganisationID")!.Value);
        dashboard.Render<RequireLogin>();
        Assert.EndsWith("/admin", nav.Uri);

        await dashboard.Renderer.Dispatcher.InvokeAsync(() => dashboard.Get<IUserSessionService>().LogoutAsync());
        Assert.False(await dashboard.Storage.ContainKeyAsync("access_token"));
        Assert.False((await auth.GetAuthenticationStateAsync()).User.Identity?.IsAuthenticated ?? false);
        Assert.Equal(ZenvaVan.Shared.ApiSharedConstants.GetHardcodedUnauthorizedUrl(), nav.Uri);
    }

    [Fact]
    public async Task ForgottenPasswordIsResetWithTheMailedToken()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        dashboard.RenderProviders();
        var nav = dashboard.Get<NavigationManager>();

        var forgot = dashboard.Render<ForgotPasswordForm>();
        // MailRecord.Sent is static and keeps mails from earlier tests, so the last mail is noted
        // first and MailAfter waits for a newer one.
        var before = MailRecord.Sent.LastOrDefault();
        Fill(forgot, ApiServer.AdminEmail);
        var mail = MailAfter(forgot, before);
        Assert.Equal(ApiServer.AdminEmail, mail.To);
        // The forgotpassword route sends "Reset token: " followed by the token as the whole body,
        // so the text after that prefix is the token.
        var token = mail.Body.Split("Reset token: ")[1];

        var reset = dashboard.Render<ResetPasswordForm>(p => p.Add(x => x.Token, token));
        // Six characters break the eight-character rule, so the form shows the length message
        // instead of navigating.
        Fill(reset, ApiServer.AdminEmail, "Kort1!", "Kort1!");
        reset.WaitForAssertion(() => Assert.Contains("Wachtwoorden moeten minstens 8 tekens hebben", reset.Find(".validation-errors").TextContent));
        Fill(reset, ApiServer.AdminEmail, "Nieuw!2025", "Nieuw!2025");
        reset.WaitForAssertion(() => Assert.EndsWith("/authentication/login", nav.Uri));

        // Signing in with the new password proves the server stored it, not just that the form
        // navigated away.
        await dashboard.SignInAsync(ApiServer.AdminEmail, "Nieuw!2025");
        Assert.True(await dashboard.Get<IUserSessionService>().IsLoggedInAsync());
    }

    [Fact]
    public async Task OwnPasswordUserInfoAndLanguageChange()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var providers = await dashboard.SignInAsync();
        var nav = dashboard.Get<NavigationManager>();
        var users = dashboard.Get<IUserService>();

        var password = dashboard.Render<ChangePasswordSettings>();
        Fill(password, ApiServer.AdminPassword, "Kort1!", "Kort1!");
        password.WaitForAssertion(() => Assert.Contains("Nieuw wachtwoorden moeten minstens 8 tekens hebben", password.Find(".validation-errors").TextContent));
        // The server reports a wrong old password as PasswordMismatch, and the changepassword
        // route turns that into this message.
        Fill(password, "Onjuist!2024", "Nieuw!2025", "Nieuw!2025");
        password.WaitForAssertion(() => Assert.Contains("Het oude wachtwoord is onjuist", password.Find(".mud-alert").TextContent));
        Fill(password, ApiServer.AdminPassword, "Nieuw!2025", "Nieuw!2025");
        password.WaitForAssertion(() => Assert.Contains(dashboard.Get<ISnackbar>().ShownSnackbars,
            t => t.Message == "Het is gelukt om het wachtwoord te wijzigen"));

        var info = dashboard.Render<ChangeUserInfoSettings>();
        Assert.Equal(ApiServer.AdminEmail, info.FindAll("input")[2].GetAttribute("value"));
        Fill(info, "Anna", "Visser", "anna@park.test");
        info.WaitForAssertion(() => Assert.EndsWith("/admin", nav.Uri));
        var user = (await dashboard.Get<AuthenticationStateProvider>().GetAuthenticationStateAsync()).User;
        // These claims come from the new token that changeuserinfo returns, so they show the
        // changes without a fresh sign-in.
        Assert.Equal(["Anna", "Visser", "anna@park.test"], new[] { "GivenName", "Surname", "Email" }.Select(c => user.FindFirst(c)!.Value));
        // The new e-mail and the password set above must now work together for a fresh sign-in.
        await dashboard.SignInAsync("anna@park.test", "Nieuw!2025");

        var settings = dashboard.Render<UserSettings>();
        Assert.Contains("Taal van de gebruiker", settings.Markup);
        settings.WaitForElement("a").Click();
        // The flag menu is rendered by the providers that SignInAsync returned, and choosing the
        // British flag selects en-GB.
        providers.WaitForElement("img[src='flags/gb.png']").Closest("button")!.Click();
        settings.WaitForAssertion(() => Assert.Equal("en-GB", dashboard.Storage.GetItemAsStringAsync("BlazorCulture").Result));
        // The choice is stored both in browser storage under BlazorCulture and on the server,
        // which getuserculture reads back.
        Assert.Equal("en-GB", await users.GetUserCultureAsync());

        // The reload starts the app in the stored culture, as the host's culture cookie does.
        CultureInfo.CurrentUICulture = new CultureInfo(await dashboard.Storage.GetItemAsStringAsync("BlazorCulture"));
        Assert.Contains("User language", dashboard.Render<UserSettings>().Markup);
    }
}
