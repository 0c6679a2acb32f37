using Bunit;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Components;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// One component of each kind renders with the library's real services: a .razor view, a
/// hand-built render tree, and a dialog opened through IDialogService.
/// </summary>
public class ComponentKindsTests
{
    [Fact]
    public async Task EachKindOfComponentRenders()
    {
        await using var dashboard = new Dashboard();
        var providers = dashboard.RenderProviders();

        var login = dashboard.Render<LoginForm>();
        Assert.Equal(2, login.FindAll("input").Count);
        Assert.Contains("Inloggen", login.Markup);

        var dialogService = dashboard.Services.GetRequiredService<IDialogService>();
        var info = await providers.InvokeAsync(() => dialogService.ShowAsync<HotspotInfo>("Info"));
        providers.WaitForAssertion(() => Assert.Equal(4, providers.FindAll(".mud-list-item").Count));
        await providers.InvokeAsync(() => info.Close());

        var dialog = await providers.InvokeAsync(() => dialogService.ShowAsync<LanguagePickerDialog>("Taal"));
        providers.WaitForElement("img[src='flags/gb.png']").Closest("button")!.Click();
        var result = await dialog.Result;
        Assert.Equal("en-GB", result!.Data);
    }
}
