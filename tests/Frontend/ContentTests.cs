/*
 * Drives the hotspot, hotspot group and event components end to end against the in-process API.
 * Each test starts a fresh ApiServer, signs a Dashboard in as the park admin and renders forms
 * whose WhenDone callback bumps a counter, so the test knows when a form finished. It then checks
 * the stored result through the same HTTP services the components use. Deletes open a dialog on
 * the providers that SignInAsync returns and confirm it through the localized IAmSure text.
 */
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// The Database collection runs these tests one after another, because each ApiServer resets the
/// shared database.
/// </summary>
[Collection("Database")]
public class ContentTests
{
    [Fact]
    public async Task HotspotIsCreatedWithAPhotoEditedAndDeleted()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        // SignInAsync renders MudBlazor's providers before signing in, and the dialogs opened
        // below need them to show their buttons.
        var providers = await dashboard.SignInAsync();
        var hotspots = dashboard.Get<IHotspotService>();
        // The counter is shared by all three forms, so each later check expects one more: 1 after
        // the create, 2 after the edit.
        var done = 0;

        // The coordinates are decimals, so the stored latitude and longitude must equal 52.002 and
        // 5.105 exactly.
        var create = dashboard.Render<CreateHotspotForm>(p => p.Add(x => x.Latitude, 52.002m).Add(x => x.Longitude, 5.105m).Add(x => x.WhenDone, () => done++));
        // The test waits until the submit button has no disabled attribute, so the form is ready
        // before it is filled and submitted.
        create.WaitForAssertion(() => Assert.False(create.Find("button[type=submit]").HasAttribute("disabled")));
        create.Find("input").Change("Zwembad");
        // Four bytes with an image/png content type go up as the photo, and the edit form later
        // shows it under a .png name.
        create.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary([137, 80, 78, 71], "p.png", null, "image/png"));
        await create.Find("form").SubmitAsync();
        // WhenDone may run after SubmitAsync returns, so the test waits for the counter instead of
        // asserting at once.
        create.WaitForAssertion(() => Assert.Equal(1, done));
        // The fresh database holds no hotspots, so Single both finds the new one and proves only
        // one was created.
        var hotspot = await hotspots.GetHotspotWithTranslationsAsync((await hotspots.GetHotspotsAsync()).Single().HotspotID);
        // DefaultVisible is expected to be false because the test never touched it.
        Assert.Equal(("Zwembad", 52.002m, 5.105m, false), (hotspot.NameTranslation.DutchText, hotspot.Latitude, hotspot.Longitude, hotspot.DefaultVisible));

        var edit = dashboard.Render<EditHotspotForm>(p => p.Add(x => x.Hotspot, hotspot).Add(x => x.WhenDone, () => done++));
        // The photo must come from the media-storage host, with a name made of word characters and
        // ending in .png.
        Assert.Matches(@"^https://media-storage\.example/\w+\.png$", edit.Find("img").GetAttribute("src"));
        edit.Find("input").Change("Binnenbad");
        await edit.Find("form").SubmitAsync();
        edit.WaitForAssertion(() => Assert.Equal(2, done));
        var edited = await hotspots.GetHotspotWithTranslationsAsync(hotspot.HotspotID);
        // DefaultVisible is still false, so a rename leaves the visibility alone.
        Assert.Equal(("Binnenbad", false), (edited.NameTranslation.DutchText, edited.DefaultVisible));

        // The dialog is shown on the renderer's dispatcher through InvokeAsync, with the hotspot
        // passed as its Hotspot parameter.
        var dialog = await providers.InvokeAsync(() => dashboard.Get<IDialogService>().ShowAsync<DeleteHotspotDialog>("", new DialogParameters { { "Hotspot", hotspot } }));
        // The confirm button is found by its localized text, so the test follows the resource
        // value.
        await providers.ClickAsync(dashboard.Text("IAmSure"));
        // A result that is not canceled means the dialog closed through its confirm path.
        Assert.False((await dialog.Result)!.Canceled);
        Assert.Empty(await hotspots.GetHotspotsAsync());
    }

    [Fact]
    public async Task HotspotGroupIsCreatedRenamedReorderedAndDeleted()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var providers = await dashboard.SignInAsync();
        var hotspots = dashboard.Get<IHotspotService>();
        var done = 0;

        // The groups are created in this order, and the service first lists them in this order;
        // the reorder step below changes that.
        foreach (var name in new[] { "Sport", "Eten" })
        {
            var create = dashboard.Render<CreateHotspotGroupForm>(p => p.Add(x => x.WhenDone, () => done++));
            create.Find("input").Change(name);
            await create.Find("form").SubmitAsync();
        }
        // This is asserted without a wait, so each SubmitAsync must already have called WhenDone
        // by the time it returns.
        Assert.Equal(2, done);
        var groups = (await hotspots.GetHotspotGroupsWithTranslationsAsync()).ToList();
        Assert.Equal(new[] { "Sport", "Eten" }, groups.Select(g => g.NameTranslation.DutchText));

        var edit = dashboard.Render<EditHotspotGroupForm>(p => p.Add(x => x.HotspotGroup, groups[0]).Add(x => x.WhenDone, () => done++));
        edit.Find("input").Change("Sport en spel");
        await edit.Find("form").SubmitAsync();
        Assert.Equal(3, done);

        // Moving the second group to position 1 puts it first, so the list then reads it before
        // the renamed group.
        await hotspots.SetHotspotGroupPositionAsync(new SetHotspotGroupPositionRequest(groups[1].HotspotGroupID, 1));
        groups = (await hotspots.GetHotspotGroupsWithTranslationsAsync()).ToList();
        Assert.Equal(new[] { "Eten", "Sport en spel" }, groups.Select(g => g.NameTranslation.DutchText));

        var reloads = 0;
        // ReloadHotspotGroups counts how often the item asks to be reloaded, and that is the sign
        // that the delete finished.
        var item = dashboard.Render<HotspotGroupPanelItem>(p => p.Add(x => x._hotspotGroup, groups[0]).Add(x => x.ReloadHotspotGroups, () => reloads++));
        item.Find("button").Click();
        await providers.ClickAsync(dashboard.Text("IAmSure"));
        item.WaitForAssertion(() => Assert.Equal(1, reloads));
        // Only groups[0], the group now listed first, was deleted, so the renamed group is the
        // single one left.
        Assert.Equal("Sport en spel", (await hotspots.GetHotspotGroupsWithTranslationsAsync()).Single().NameTranslation.DutchText);
    }

    [Fact]
    public async Task EventIsCreatedShownOnItsDateEditedAndDeleted()
    {
        using var api = new ApiServer();
        await using var dashboard = api.Dashboard();
        var providers = await dashboard.SignInAsync();
        var events = dashboard.Get<IEventService>();
        // Three days ahead keeps the event off today, so the agenda shows no activities until its
        // date picker moves to this day.
        var day = DateTime.Today.AddDays(3);
        var done = 0;

        var create = dashboard.Render<CreateEventForm>(p => p.Add(x => x.Latitude, 52.003m).Add(x => x.Longitude, 5.104m).Add(x => x.WhenDone, () => done++));
        create.Find("input").Change("Bingo");
        // The date and time pickers are driven through their change callbacks on the dispatcher,
        // not through their popups.
        await create.InvokeAsync(() => create.FindComponent<MudDatePicker>().Instance.DateChanged.InvokeAsync(day));
        var times = create.FindComponents<MudTimePicker>();
        // The first time picker gets 20:00 and the second 21:30; the agenda below must then show
        // 20:00.
        await create.InvokeAsync(() => times[0].Instance.TimeChanged.InvokeAsync(new TimeSpan(20, 0, 0)));
        await create.InvokeAsync(() => times[1].Instance.TimeChanged.InvokeAsync(new TimeSpan(21, 30, 0)));
        await create.Find("form").SubmitAsync();
        create.WaitForAssertion(() => Assert.Equal(1, done));

        var agenda = dashboard.Render<AgendaDisplay>();
        agenda.WaitForAssertion(() => Assert.Contains(dashboard.Text("NoActivities"), agenda.Markup));
        await agenda.InvokeAsync(() => agenda.FindComponent<MudDatePicker>().Instance.DateChanged.InvokeAsync(day));
        agenda.WaitForAssertion(() => Assert.Contains("Bingo", agenda.Markup));
        Assert.Contains("20:00", agenda.Markup);
        // The day is passed in UTC, and Single proves that exactly one event falls on it.
        var plain = (await events.GetEventsByDateAsync(day.ToUniversalTime())).Single();
        var card = dashboard.Render<EventBasicMobileDisplay>(p => p.Add(x => x.Event, plain));
        // The backslash makes the slash literal rather than the culture's date separator, so the
        // card must show day/month followed by a closing parenthesis.
        card.WaitForAssertion(() => Assert.Contains(day.ToString("dd\\/MM") + ")", card.Markup));

        var bingo = (await events.GetEventsWithTranslationsAsync()).Single();
        var edit = dashboard.Render<EditEventForm>(p => p.Add(x => x.Event, bingo).Add(x => x.WhenDone, () => done++));
        edit.Find("input").Change("Bingoavond");
        await edit.Find("form").SubmitAsync();
        edit.WaitForAssertion(() => Assert.Equal(2, done));
        Assert.Equal("Bingoavond", (await events.GetEventsByDateWithTranslationsAsync(day.ToUniversalTime())).Single().NameTranslation.DutchText);

        var dialog = await providers.InvokeAsync(() => dashboard.Get<IDialogService>().ShowAsync<DeleteEventDialog>("", new DialogParameters { { "Event", bingo } }));
        await providers.ClickAsync(dashboard.Text("IAmSure"));
        Assert.False((await dialog.Result)!.Canceled);
        Assert.Empty(await events.GetEventsAsync());
    }
}
