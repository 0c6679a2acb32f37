/*
 * Confirmation dialog that deletes one hotspot through the injected hotspot service and shows a
 * localized success or failure toast. MudBlazor cascades the dialog instance, which is closed with
 * Ok(true) after a delete or with a cancel result.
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
    public partial class DeleteHotspotDialog : ComponentBase
    {
        [Parameter]
        public PlainHotspotExpanded Hotspot { get; set; }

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
        /// The order is delete, then the toast, then close. Any exception, including one from a
        /// null Hotspot, skips the close, so the caller never receives Ok(true) for a failed delete
        /// and the dialog remains open.
        /// </summary>
        async Task DeleteHotspotAsync()
        {
            try
            {
                await hotspotService.DeleteHotspotAsync(Hotspot.HotspotID);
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
