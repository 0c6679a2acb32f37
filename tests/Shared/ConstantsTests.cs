/*
 * Most tests call static helpers on ApiSharedConstants and Cacher with fixed inputs and compare
 * the results. The last test writes the static TypeOfApplication and puts the old value back in a
 * finally block, so other tests in the collection see it unchanged.
 */
using System.Text.Json;
using ZalneVio.Shared.Models.Enums;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Exceptions;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Tests.Shared;

// Instance type from the dashboard address, cache key names, the login address per application.
// In the "Database" collection only because it sets ApiSharedConstants.TypeOfApplication, which the
// sign-out test of AccountTests reads.
[Collection("Database")]
public class ConstantsTests
{
    [Theory]
    [InlineData("https://beheer.acc.devhost.example", TypeOfInstance.Acceptance)]
    [InlineData("https://beheer.devhost.example", TypeOfInstance.Development)]
    [InlineData("http://localhost:5123", TypeOfInstance.Development)]
    [InlineData("https://beheer.clientsite.example", TypeOfInstance.Custommade)]
    public void DetermineTypeOfInstance_ByDashboardUrl(string url, TypeOfInstance expected)
    {
        Assert.Equal(expected, ApiSharedConstants.DetermineTypeOfInstance(url));
    }

    [Fact]
    public void Cacher_NamesEveryKeyForm_AndReadsTheOrganisationFromACacheRequest()
    {
        var org = new Organisation { OrganisationID = 7, Identifier = "camping-x" };
        // Key names follow GetMapInfo_{ID}_{identifier}, where either part may be empty. For ID 7
        // and identifier camping-x that yields three forms: ID only, identifier only, and both.
        Assert.Equal(["GetMapInfo_7_", "GetMapInfo__camping-x", "GetMapInfo_7_camping-x"], Cacher.GetAllPossibleMapInfoCacheKeyNames(org));

        // Web options read camelCase JSON, so orgInfo with id 8 and identifier camping-y becomes
        // GetMapInfo_8_camping-y.
        var request = JsonSerializer.Deserialize<UpdateCacheMapRequest>("""{"apiKey":"k","orgInfo":{"id":8,"identifier":"camping-y"}}""", JsonSerializerOptions.Web);
        Assert.Equal("GetMapInfo_8_camping-y", Cacher.GetMapInfoCacheKeyName(request.OrgInfo));
        // The exception is built from an identifier alone, so its OrgInfo has no ID and the middle
        // slot of the key stays empty.
        Assert.Equal("GetMapInfo__camping-x", Cacher.GetMapInfoCacheKeyName(new OrganisationNotFoundException("camping-x").OrgInfo));
    }

    [Fact]
    public void UnauthorizedUrl_IsTheDashboardLoginOnlyForTheDashboard()
    {
        var before = ApiSharedConstants.TypeOfApplication;
        try
        {
            // default is the enum's zero value; the test expects it to give the general product
            // address rather than the dashboard login.
            ApiSharedConstants.TypeOfApplication = default;
            Assert.Equal("https://product.example", ApiSharedConstants.GetHardcodedUnauthorizedUrl());
            ApiSharedConstants.TypeOfApplication = TypeOfApplication.Dashboard;
            Assert.Equal("https://beheer.clientsite.example/authentication/login", ApiSharedConstants.GetHardcodedUnauthorizedUrl());
        }
        finally
        {
            // Restored even when an assertion fails, because the sign-out test reads this static.
            ApiSharedConstants.TypeOfApplication = before;
        }
    }
}
