/*
 * Two UI tests against their own ApiServer and signed-in dashboard. The first fills the upgrade
 * dialog with a contact e-mail that has no @ and expects the API's refusal text inside the dialog.
 * It then sends a blank phone number through the call-request form and expects a message in its
 * alert. The second submits the create and settings forms for an organisation with no name and
 * expects each validator's text in the rendered markup.
 */
using Bunit;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// Forms that refuse input show why: the API's message, or the validator's at the field.
/// </summary>
[Collection("Database")]
public class RefusalTests
{
    [Fact]
    public async Task TheApisRefusalShowsInTheUpgradeDialogAndTheCallRequestForm()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        // The renderer returned by SignInAsync is where dialogs appear later, so the upgrade
        // dialog is searched for through it rather than through a component of its own.
        var dialogs = await dashboard.SignInAsync();

        // ShowAsync changes component state, so it runs on the renderer's dispatcher through
        // InvokeAsync.
        await dialogs.InvokeAsync(() => dashboard.Get<IDialogService>().ShowAsync<UpgradeDialog>("Upgrade"));
        dialogs.WaitForElement(".mud-dialog input");
        var inputs = dialogs.FindAll("input:not([type=checkbox])");
        string[] values = ["Heideweg 1", "Heidestad", "1234 AB", "0612345678", "heide-at-example"];
        // The first four text inputs are left as they are; inputs 4 to 8 receive street, city,
        // postal code, phone and the malformed e-mail, in that order.
        for (var i = 0; i < values.Length; i++) inputs[4 + i].Change(values[i]);
        foreach (var box in dialogs.FindAll("input[type=checkbox]")) box.Change(true);
        await dialogs.ClickAsync("Aanvragen");
        // The refusal arrives after a server round trip, so the check is retried until the text is
        // rendered.
        dialogs.WaitForAssertion(() => Assert.Contains("Het ingevulde contact-e-mailadres is ongeldig", dialogs.Find(".mud-dialog").TextContent));

        var callRequest = dashboard.Render<CallRequestForm>();
        // A phone number of only spaces counts as missing, and the message is expected in the
        // form's alert rather than at the field.
        callRequest.Find("input").Change("   ");
        await callRequest.ClickAsync("Versturen");
        callRequest.WaitForAssertion(() => Assert.Contains("Vergeet uw telefoonnummer niet", callRequest.Find(".mud-alert").TextContent));
    }

    [Fact]
    public async Task AnOrganisationWithoutANameIsRefusedAtItsNameField()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        await dashboard.SignInAsync();

        var create = dashboard.Render<CreateOrganisationForm>();
        // Submitting the empty form runs client-side validation, so the message is in the markup
        // at once and no wait is needed.
        create.Find("form").Submit();
        Assert.Contains("Vergeet de naam van de organisatie niet", create.Markup);

        // The settings form starts from the organisation the API returns, and its name is then
        // cleared.
        var current = await dashboard.Get<IAdministrationService>().GetCurrentOrganisationInfoAsync();
        var settings = dashboard.Render<OrganisationSettings>(p => p.Add(x => x.Organisation, current));
        settings.Find("input").Change("");
        settings.Find("form").Submit();
        Assert.Contains("Vergeet niet een naam in te vullen voor de organisatie", settings.Markup);
    }
}
