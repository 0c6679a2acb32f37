/*
 * Covers the admin's jobs through the library's components: adding and deleting users, creating,
 * renaming, switching to and deleting organisations, saving park settings with a logo, and sending
 * upgrade and contact requests. Fill, Type and MailAfter come in through the static import of
 * AccountTests. The first two tests render the popover and dialog providers themselves so each can
 * be searched on its own: lists open in the popover provider and forms in the dialog provider.
 * Mail checks read MailRecord.Sent, which is in the same process as the stub server.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Stubs.Api;
using static ZenvaVan.Tests.Frontend.AccountTests;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The admin's jobs (users, organisations, park settings, requests) through the library's
/// components against stubs/Api.
/// </summary>
[Collection("Database")]
public class OrganisationTests
{
    [Fact]
    public async Task AdminAddsAUserSeesItInUsersTableAndDeletesIt()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        // The role select's list opens in the popover provider and the user form in the dialog
        // provider, so both are kept.
        var popovers = dashboard.Render<MudPopoverProvider>();
        var dialogs = dashboard.Render<MudDialogProvider>();
        // The providers are already rendered here, so the test signs in directly instead of
        // through the Admin extension.
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);

        var table = dashboard.Render<UsersTable>();
        table.WaitForElement(".mud-toolbar button").Click();
        dialogs.WaitForElement(".mud-select .mud-input-control").Click();
        // The first option of the dialog's select is picked before the fields are filled.
        popovers.WaitForElement(".mud-list-item").Click();
        // The admin's own address is tried first to raise the duplicate-address alert; the dialog
        // stays open, so the same form is filled again.
        Fill(dialogs, "Piet", "Jansen", ApiServer.AdminEmail, "Piet!2024", "Piet!2024");
        dialogs.WaitForAssertion(() => Assert.Contains("Er bestaat al een account met dit e-mailadres", dialogs.Find(".mud-alert").TextContent));
        Fill(dialogs, "Piet", "Jansen", "piet@park.test", "Piet!2024", "Piet!2024");
        table.WaitForAssertion(() => Assert.Contains("piet@park.test", table.Markup));
        // A second dashboard signs in with the new account to prove it works, and it is disposed
        // before the table is used again.
        await using (var other = api.Dashboard()) await other.SignInAsync("piet@park.test", "Piet!2024");

        // The first button in the new user's row starts the delete, which a dialog then confirms.
        table.FindAll("tr").First(r => r.TextContent.Contains("piet@park.test")).QuerySelector("button")!.Click();
        await dialogs.ClickAsync(dashboard.Text("IAmSure"));
        table.WaitForAssertion(() => Assert.DoesNotContain("piet@park.test", table.Markup));
        // The service is checked too, so the user is gone from the server and not only from the
        // table.
        Assert.DoesNotContain(await dashboard.Get<IUserService>().GetUsersAsync(), u => u.Email == "piet@park.test");
    }

    [Fact]
    public async Task AdminCreatesEditsSwitchesAndSoftDeletesAnOrganisation()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var popovers = dashboard.Render<MudPopoverProvider>();
        var dialogs = dashboard.Render<MudDialogProvider>();
        var session = dashboard.Get<IUserSessionService>();
        var nav = dashboard.Get<NavigationManager>();
        await dashboard.SignInAsync(ApiServer.AdminEmail, ApiServer.AdminPassword);
        // The example park's ID is kept to compare with after switching back to it.
        var park = await session.GetOrganisationIDOrThrowExceptionAsync();

        var table = dashboard.Render<OrganisationsTable>();
        table.WaitForElement(".mud-toolbar button").Click();
        dialogs.WaitForElement(".mud-dialog form");
        Fill(dialogs, "Camping Zon");
        table.WaitForAssertion(() => Assert.Contains("Camping Zon", table.Markup));
        var created = (await dashboard.Get<IAdministrationService>().GetOrganisationsAsync()).Single(o => o.Name == "Camping Zon");
        // Creating an organisation makes it the session's current one.
        Assert.Equal(created.OrganisationID, await session.GetOrganisationIDOrThrowExceptionAsync());

        table.FindAll("tr").First(r => r.TextContent.Contains("Camping Zon")).QuerySelector("button")!.Click();
        dialogs.WaitForElement(".mud-dialog form");
        Fill(dialogs, "Camping Zonneveld");
        table.WaitForAssertion(() => Assert.Contains("Camping Zonneveld", table.Markup));

        // Typing part of the example park's name and picking the first match switches the session
        // back and navigates to the admin page.
        var switcher = await dialogs.InvokeAsync(() => dashboard.Get<IDialogService>().ShowAsync<OrganisationSwitcherDialog>("Wisselen"));
        dialogs.WaitForElement(".mud-dialog input").Input("example");
        popovers.WaitForElement(".mud-list-item").Click();
        Assert.False((await switcher.Result)!.Canceled);
        Assert.Equal(park, await session.GetOrganisationIDOrThrowExceptionAsync());
        Assert.EndsWith("/admin", nav.Uri);

        // The second button in the row deletes; the check for the shorter name also covers the
        // renamed one, which starts with it.
        table.FindAll("tr").First(r => r.TextContent.Contains("Camping Zonneveld")).QuerySelectorAll("button")[1].Click();
        await dialogs.ClickAsync(dashboard.Text("IAmSure"));
        table.WaitForAssertion(() => Assert.DoesNotContain("Camping Zon", table.Markup));
    }

    [Fact]
    public async Task ParkSettingsAndLogoAreSavedAndShown()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();
        var admin = dashboard.Get<IAdministrationService>();
        var current = await admin.GetCurrentOrganisationInfoAsync();
        var done = false;
        var settings = dashboard.Render<OrganisationSettings>(p => p.Add(x => x.Organisation, current).Add(x => x.WhenDone, () => done = true));

        // The logo is uploaded before the fields are filled, so the save sends both.
        settings.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("PNG", "logo.png", contentType: "image/png"));
        // The values are in field order: name, street, postal code, city, contact mail, invoice
        // mail, phone, and number of lots as text.
        Fill(settings, "Camping Zon", "Zonweg 1", "1234 AB", "Zonstad", "info@zon.test", "factuur@zon.test", "0612345678", "120");
        settings.WaitForAssertion(() => Assert.True(done));

        var org = await admin.GetCurrentOrganisationInfoAsync();
        // NumberOfLots is compared as text so all eight values fit in one array.
        Assert.Equal(["Camping Zon", "Zonweg 1", "1234 AB", "Zonstad", "info@zon.test", "factuur@zon.test", "0612345678", "120"],
            new[] { org.Name, org.CampingStreet, org.CampingPostalCode, org.CampingCity, org.EmailContact, org.EmailInvoice, org.PhoneNumber, org.NumberOfLots.ToString() });
        var info = dashboard.Render<ParkInfo>();
        info.WaitForAssertion(() => Assert.Equal(org.PictureUrl, info.Find("img").GetAttribute("src")));
        Assert.Contains("Camping Zon", info.Find("h3").TextContent);
        (int, string) reported = default;
        // CampingName reports its index along with the new text, here 1 and the typed name.
        var name = dashboard.Render<CampingName>(p => p.Add(x => x.InitCampingName, org.Name).Add(x => x.CampingIndex, 1).Add(x => x.CampingNameUpdate, v => reported = v));
        Assert.Equal("Camping Zon", name.Find("input").GetAttribute("value"));
        name.Find("input").Change("Camping Maan");
        Assert.Equal((1, "Camping Maan"), reported);

        // A dashboard that never signed in is sent to the unauthorized URL when it renders
        // ParkInfo.
        await using var signedOut = api.Dashboard();
        signedOut.Render<ParkInfo>();
        Assert.Equal(ZenvaVan.Shared.ApiSharedConstants.GetHardcodedUnauthorizedUrl(), signedOut.Get<NavigationManager>().Uri);
    }

    [Fact]
    public async Task UpgradeCallBackAndContactRequestsAreSent()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        // The Admin extension returns the dialog provider, which the dialogs below show on.
        var dialogs = await dashboard.SignInAsync();
        var dialogService = dashboard.Get<IDialogService>();

        var upgrade = await dialogs.InvokeAsync(() => dialogService.ShowAsync<UpgradeDialog>("Upgrade"));
        dialogs.WaitForElement(".mud-dialog input");
        // The values follow the order of the dialog's inputs; the first three are numbers.
        Type(dialogs, "10", "20", "30", "Camping Zon", "Zonweg 1", "Zonstad", "1234 AB", "0612345678", "info@zon.test", "factuur@zon.test");
        for (var i = 0; i < 2; i++) dialogs.FindAll("input[type=checkbox]")[i].Change(true);
        await dialogs.ClickAsync("Aanvragen");
        Assert.False((await upgrade.Result)!.Canceled);
        // The organisation is now marked as having sent an upgrade request, and the mail to the
        // admin carries the city typed above.
        Assert.True((await dashboard.Get<IAdministrationService>().GetCurrentOrganisationInfoAsync()).SentUpgradeRequest);
        Assert.Contains("Zonstad", ApiServer.LastMailTo(ApiServer.AdminEmail).Body);

        var contact = dashboard.Render<ContactForm>();
        // The last mail so far is kept so the contact form's new mail can be told apart from
        // earlier ones.
        var before = MailRecord.Sent.LastOrDefault();
        Type(contact, "0687654321");
        await contact.ClickAsync(dashboard.Text("Submit"));
        Assert.Contains("0687654321", MailAfter(contact, before).Body);

        var form = await dialogs.InvokeAsync(() => dialogService.ShowAsync<RMContactFormDialog>("Contact"));
        // The message goes in the textarea, and the other fields are filled after it.
        dialogs.WaitForElement("textarea").Change("Graag meer informatie");
        Fill(dialogs, "Jan", "jan@zon.test", "Zonwinkel");
        Assert.False((await form.Result)!.Canceled);
        // The expected subject ends with the shop name, and the body reads as name, address in
        // angle brackets, colon and message.
        Assert.Equal(new Mail(ApiServer.AdminEmail, "Contactformulier Zonwinkel", "Jan <jan@zon.test>: Graag meer informatie"), ApiServer.LastMailTo(ApiServer.AdminEmail));
    }
}
