using Bunit;
using MudBlazor;
using ZenvaVan.Frontend.Shared.Components;

namespace ZenvaVan.Tests.Frontend;

/// <summary>
/// HotspotInfo, a hand-built render tree, opens as a dialog through IDialogService; AccountTests
/// render the .razor views and the other dialogs.
/// </summary>
public class ComponentKindsTests
{
    [Fact]
    public async Task HotspotInfoOpensAsADialog()
    {
        await using var dashboard = new Dashboard();
        var providers = dashboard.RenderProviders();

        await providers.InvokeAsync(() => dashboard.Get<IDialogService>().ShowAsync<HotspotInfo>("Info"));
        providers.WaitForAssertion(() => Assert.Equal(4, providers.FindAll(".mud-list-item").Count));
    }
}
