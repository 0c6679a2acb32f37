/*
 * Dialog that receives a map location as Building and only returns a result to its caller. Unlike
 * the other delete dialogs, no service call appears in this class.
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
    public partial class DeleteLotDialog : ComponentBase
    {
        [Parameter]
        public PlainMapLocation Building { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

        void Cancel() => MudDialog.Close(DialogResult.Cancel());

        /// <summary>
        /// Ok(true) is returned without deleting anything here, so the opener decides what to do
        /// with it.
        /// </summary>
        void Done() => MudDialog.Close(DialogResult.Ok(true));
    }
}
