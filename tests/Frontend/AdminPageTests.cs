extern alias Example;

using Bunit;
using ZenvaVan.Frontend.Shared.Components;
using AdminPage = Example::Example.Components.Pages.Admin;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The example's dashboard page against stubs/Api.
/// </summary>
[Collection("Database")]
public class AdminPageTests
{
    [Fact]
    public async Task ParkSettingsGetTheStoredOrganisationAfterASave()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();
        var page = dashboard.Render<AdminPage>();
        page.WaitForState(() => page.HasComponent<OrganisationSettings>());
        var settings = page.FindComponent<OrganisationSettings>();

        // The fields: name, street, postal code, city, ...
        settings.FindAll("input:not([type=file])")[3].Change("Zonstad");
        settings.Find("form").Submit();

        // The next save starts from the organisation as stored, not from the one loaded with the page.
        page.WaitForState(() => settings.Instance.Organisation.CampingCity == "Zonstad");
    }
}
