/*
 * Renders the register page against the stubbed API server and fills and submits it through Fill.
 * A complete form should lead to the login page, and signing in afterwards should return the parks
 * as organisations, in order. An untouched e-mail should show the page's own validation message.
 */
extern alias Example;

using Bunit;
using Microsoft.AspNetCore.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using Register = Example::Example.Components.Pages.Register;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// Registering an account through the example's register page against stubs/Api.
/// </summary>
[Collection("Database")]
public class RegisterTests
{
    /// <summary>
    /// Fills the page's fields: names, e-mail (left untouched when empty), the password twice, then a park name per field.
    /// </summary>
    static void Fill(IRenderedComponent<Register> page, string email, params string[] parks)
    {
        // Fields are matched by position: first name, surname, e-mail, password, confirmation,
        // then the park fields.
        var inputs = page.FindAll("input:not([type=checkbox])");
        string[] values = ["Anna", "de Vries", email, "Kampeer!1", "Kampeer!1"];
        for (var i = 0; i < values.Length; i++)
        {
            // An empty value skips Change, so the field stays untouched; the second test relies on
            // this.
            if (values[i].Length > 0)
            {
                inputs[i].Change(values[i]);
            }
        }
        // Each pass searches again, so the newly added field is found; the second park lands at
        // index 6.
        for (var i = 0; i < parks.Length; i++)
        {
            // A park name adds the field for the next one.
            page.FindAll("input:not([type=checkbox])")[values.Length + i].Change(parks[i]);
        }
        foreach (var box in page.FindAll("input[type=checkbox]"))
        {
            box.Change(true);
        }
        page.Find("form").Submit();
    }

    [Fact]
    public async Task RegisterPageMakesTheAccountWithItsParksAndGoesToTheLogin()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var page = dashboard.Render<Register>();

        Fill(page, "anna@park.test", "Camping Noord", "Camping Zuid");
        // The check is retried because navigation happens only after the submit finishes.
        page.WaitForAssertion(() => Assert.EndsWith("/authentication/login", dashboard.Get<NavigationManager>().Uri));

        await dashboard.SignInAsync("anna@park.test", "Kampeer!1");
        var parks = await dashboard.Get<IUserService>().GetOrganisationsAsync();
        Assert.Equal(["Camping Noord", "Camping Zuid"], parks.Select(p => p.Name));
    }

    [Fact]
    public async Task AnUntouchedEmailFieldIsRefusedOnThePage()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var page = dashboard.Render<Register>();

        Fill(page, "", "Camping Noord");
        page.WaitForAssertion(() => Assert.Contains("Het ingevulde e-mailadres is ongeldig", page.Markup));
    }
}
