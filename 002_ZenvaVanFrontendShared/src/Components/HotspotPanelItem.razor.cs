/*
 * Code-behind for one hotspot entry in a panel, offering edit, delete and centering actions. Edit
 * and delete each open a small, full-width MudBlazor dialog with a localized title, pass the
 * hotspot in, and wait for the dialog to close. Only a dialog that was not canceled makes the
 * parent reload its hotspots through ReloadHotspots. Centering simply forwards the coordinates to
 * the parent.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class HotspotPanelItem : ComponentBase
{
    private bool _isBusy;

    [Parameter]
    public PlainHotspotExpanded _hotspot { get; set; } = null!;

    [Inject]
    public IHotspotService hotspotService { get; set; } = null!;

    [Inject]
    public NavigationManager Navigation { get; set; } = null!;

    [Inject]
    public IUserSessionService sessionService { get; set; } = null!;

    [Inject]
    public ISnackbar toastService { get; set; } = null!;

    [Inject]
    public IDialogService DialogService { get; set; } = null!;

    [Parameter]
    public Action WhenDone { get; set; } = null!;

    [Parameter]
    public EventCallback ReloadHotspots { get; set; }

    [Parameter]
    public EventCallback<(decimal Latitude, decimal Longitude)> CenterOnHotspot { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private async Task HandleDeleteAsync(PlainHotspotExpanded hotspot)
    {
        // The key "Hotspot" has to match the parameter name on DeleteHotspotDialog, because
        // MudBlazor binds dialog parameters by name.
        var parameters = new DialogParameters
        {
            { "Hotspot", hotspot }
        };

        var options = new DialogOptions() { FullWidth = true, MaxWidth = MaxWidth.Small };
        var dialog = DialogService.Show<DeleteHotspotDialog>(_localizer["DeleteHotspot"], parameters, options);
        // Awaiting Result suspends until the user closes the dialog, and the result is assumed to
        // be non-null.
        var dialogResult = await dialog.Result;
        if (dialogResult!.Canceled == false)
        {
            await ReloadHotspots.InvokeAsync();
        }

        // Re-renders whether or not the dialog was canceled.
        StateHasChanged();
    }

    private async Task HandleEditAsync(PlainHotspotExpanded hotspot)
    {
        var parameters = new DialogParameters
        {
            { "Hotspot", hotspot }
        };

        // Unlike the delete dialog, NoHeader hides the dialog's title bar, so the localized title
        // is not displayed.
        var options = new DialogOptions() { FullWidth = true, MaxWidth = MaxWidth.Small, NoHeader = true };
        var dialog = DialogService.Show<EditHotspotDialog>(_localizer["UpdateHotspot"], parameters, options);
        var dialogResult = await dialog.Result;
        if (dialogResult!.Canceled == false)
        {
            await ReloadHotspots.InvokeAsync();
        }

        StateHasChanged();
    }

    private async Task CenterOnHotspotAsync((decimal Latitude, decimal Longitude) latlng)
    {
        await CenterOnHotspot.InvokeAsync(latlng);
    }
}
