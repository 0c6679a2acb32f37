/*
 * Asks the user to confirm removing an organisation, naming it in a localized question above two
 * buttons. Cancel closes the dialog with a cancelled result. DeleteOrganisationAsync asks the
 * administration service to soft-delete the organisation by its ID, then closes with Ok(true) so
 * the opener can refresh. Organisation must be set before rendering, since both the text and the
 * delete call read it. Closing relies on the MudDialogInstance cascaded from the dialog host.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DeleteOrganisationDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Keep each sequence number constant for its position so Blazor's diffing can line up
            // renders. New nodes need numbers of their own.
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(2);
                content.AddComponentParameter(3, "Typo", Typo.body1);
                content.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(5, _localizer["DeleteOrganisation?"].Value.Replace("%organisationname%", Organisation.Name))));
                content.CloseComponent();
                content.AddMarkupContent(6, "\n        ");
                content.OpenComponent<MudGrid>(7);
                content.AddComponentParameter(8, "Justify", Justify.SpaceBetween);
                content.AddComponentParameter(9, "Spacing", 0);
                content.AddAttribute(10, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(11);
                    grid.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(13);
                        item.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Cancel)));
                        item.AddAttribute(15, "ChildContent", (RenderFragment)(label =>
                            label.AddContent(16, _localizer["IAmNotSure"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                    grid.AddMarkupContent(17, "\n            ");
                    grid.OpenComponent<MudItem>(18);
                    grid.AddAttribute(19, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudButton>(20);
                        // With this component as the receiver, the dialog re-renders after the
                        // awaited call, including when a failure toast was added.
                        item.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(DeleteOrganisationAsync)));
                        item.AddComponentParameter(22, "Color", Color.Error);
                        item.AddAttribute(23, "ChildContent", (RenderFragment)(label =>
                            label.AddContent(24, _localizer["IAmSure"].Value)));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public PlainOrganisation Organisation { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        [Inject]
        public IAdministrationService administrationService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        /// <summary>
        /// The success toast and Ok(true) are reached only after the service call returns without
        /// throwing.
        /// </summary>
        private async Task DeleteOrganisationAsync()
        {
            try
            {
                await administrationService.SoftDeleteOrganisationAsync(Organisation.OrganisationID);
                toastService.Add(_localizer["DeleteSuccess"], Severity.Success);
                MudDialog.Close(DialogResult.Ok(true));
            }
            catch
            {
                toastService.Add(_localizer["DeleteFailed"], Severity.Error);
            }
        }
    }
}
