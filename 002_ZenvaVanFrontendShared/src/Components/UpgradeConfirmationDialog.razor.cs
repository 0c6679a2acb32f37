/*
 * Code-behind for a MudBlazor dialog that confirms or dismisses itself: Submit closes the cascaded
 * dialog instance, Cancel cancels it, and an injected localizer supplies its texts.
 */
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class UpgradeConfirmationDialog : ComponentBase
{
    [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

    void Submit() => MudDialog.Close();
    void Cancel() => MudDialog.Cancel();
}
