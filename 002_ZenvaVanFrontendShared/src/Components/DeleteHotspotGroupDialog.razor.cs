/*
 * Confirmation dialog that deletes a hotspot group through the same hotspot service used for
 * single hotspots. It reports success or failure with a localized toast and closes the cascaded
 * MudBlazor dialog with Ok(true) after a delete, or cancels it.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using Severity = MudBlazor.Severity;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class DeleteHotspotGroupDialog : ComponentBase
    {
        [Parameter]
        public PlainHotspotGroupExpanded HotspotGroup { get; set; }

        [Parameter]
        public bool CollapseExpanded { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

        void Cancel() => MudDialog.Close(DialogResult.Cancel());

        [Inject]
        public IHotspotService hotspotService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        /// <summary>
        /// The group is removed by HotspotGroupID alone. A thrown exception, including one from a
        /// null HotspotGroup, is caught without details. Only a generic failure message is shown,
        /// and the dialog is left open rather than closed.
        /// </summary>
        async Task DeleteHotspotGroupAsync()
        {
            try
            {
                await hotspotService.DeleteHotspotGroupAsync(HotspotGroup.HotspotGroupID);
                toastService.Add($"{_localizer["DeleteSuccess"]}", Severity.Success);
                MudDialog.Close(DialogResult.Ok(true));
            }
            catch
            {
                toastService.Add($"{_localizer["DeleteFailed"]}", Severity.Error);
            }
        }
    }
}
