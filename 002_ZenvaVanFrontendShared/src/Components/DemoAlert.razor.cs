/*
 * Shows a warning banner telling the user they are on a demo. OnInitializedAsync fetches the
 * current organisation while isBusy suppresses rendering, so nothing appears until the fetch
 * returns. Mobile layouts get a short text without consulting the organisation. Desktop layouts
 * get the longer text, plus a note in brackets when the organisation has already sent an upgrade
 * request.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components;

public class DemoAlert : ComponentBase
{
    [Parameter]
    public bool isMobile { get; set; }
    [Inject]
    private IStringLocalizer<AdministrativeTexts> _localizer { get; set; }
    [Inject]
    public IAdministrationService AdministrationService { get; set; }

    private PlainOrganisation organisation { get; set; }
    private bool isBusy { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // organisation is unset until the fetch in OnInitializedAsync finishes, and the desktop
        // branch below reads it, so rendering nothing here avoids touching it early.
        if (isBusy)
        {
            return;
        }

        // The mobile branch returns before organisation is read, so it shows the same short text
        // whatever the upgrade state.
        if (isMobile)
        {
            builder.OpenComponent<MudAlert>(0);
            builder.AddComponentParameter(1, "Class", "pa-2 mb-4");
            builder.AddComponentParameter(2, "Severity", Severity.Warning);
            builder.AddComponentParameter(3, "Variant", Variant.Outlined);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(alert => alert.AddContent(5, (string)_localizer["UsingDemo"])));
            builder.CloseComponent();
            return;
        }

        // With SentUpgradeRequest true, the alert text is the desktop demo text followed by " (",
        // the upgrade-handled text and ")".
        if (organisation.SentUpgradeRequest)
        {
            builder.OpenComponent<MudAlert>(6);
            builder.AddComponentParameter(7, "Class", "pa-4 mb-4");
            builder.AddComponentParameter(8, "Severity", Severity.Warning);
            builder.AddComponentParameter(9, "Variant", Variant.Outlined);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(alert =>
            {
                alert.AddContent(11, (string)_localizer["UsingDemo_desktop"]);
                alert.AddContent(12, " (");
                alert.AddContent(13, (string)_localizer["UpgradeRequestBeingHandled"]);
                alert.AddContent(14, ")");
            }));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<MudAlert>(15);
        builder.AddComponentParameter(16, "Class", "pa-4 mb-4");
        builder.AddComponentParameter(17, "Severity", Severity.Warning);
        builder.AddComponentParameter(18, "Variant", Variant.Outlined);
        builder.AddAttribute(19, "ChildContent", (RenderFragment)(alert => alert.AddContent(20, (string)_localizer["UsingDemo_desktop"])));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // Set before the await so that the render Blazor performs when this method first yields
        // produces empty output.
        isBusy = true;
        organisation = await AdministrationService.GetCurrentOrganisationInfoAsync();
        // When the returned task completes Blazor renders again, now with isBusy false and
        // organisation filled.
        isBusy = false;
    }
}
