/*
 * Confirmation dialog that deletes one event through the injected event service and shows the
 * outcome as a localized snackbar message. The dialog instance is cascaded from MudBlazor's dialog
 * host, and the caller reads Ok(true) after a delete or a cancel result after Cancel.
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
    public partial class DeleteEventDialog : ComponentBase
    {
        [Parameter]
        public PlainEventExpanded Event { get; set; }

        [Parameter]
        public bool CollapseExpanded { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

        void Cancel() => MudDialog.Close(DialogResult.Cancel());

        [Inject]
        public IEventService eventService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        /// <summary>
        /// The dialog closes only after the awaited delete returns. If the service throws,
        /// including a null Event failing on EventID inside the try, the error toast is shown and
        /// the dialog stays open so the user can retry or cancel.
        /// </summary>
        async Task DeleteEventAsync()
        {
            try
            {
                await eventService.DeleteEventAsync(Event.EventID);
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
