/*
 * Confirms deleting a user account, showing the user's email in a localized question above two
 * buttons. Cancel closes the dialog with a cancelled result. DeleteUserAsync calls the user
 * service with the user's Id, posts a success toast, and closes with Ok(true). When that call
 * throws, the dialog stays open and the failure is handled by exception type. User must be
 * supplied before rendering, and the cascaded MudDialogInstance is what closes the dialog.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Exceptions;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DeleteUserDialog : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers must stay fixed per position for render diffing. Add fresh
            // constants rather than renumbering when changing the tree.
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(2);
                content.AddComponentParameter(3, "Typo", Typo.body1);
                content.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(5, _localizer["DeleteUser?"].Value.Replace("%useremail%", User.Email))));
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
                        // Using this component as receiver triggers a re-render after the awaited
                        // delete completes.
                        item.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(DeleteUserAsync)));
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
        public PlainUser User { get; set; }

        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        [Inject]
        public IUserService userService { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        [Inject]
        public IUserSessionService sessionService { get; set; }

        /// <summary>
        /// Ok(true) is returned only after the service call succeeds. On failure the caller sees no
        /// result until the user cancels.
        /// </summary>
        private async Task DeleteUserAsync()
        {
            try
            {
                await userService.DeleteUserAsync(User.Id);
                toastService.Add(_localizer["DeleteSuccess"], Severity.Success);
                MudDialog.Close(DialogResult.Ok(true));
            }
            catch (UnauthorizedRequestException)
            {
                // An unauthorized response is handed to the session service with no toast, and the
                // dialog is left open.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch
            {
                // Every other exception yields only the generic failure toast, with its details
                // discarded.
                toastService.Add(_localizer["DeleteFailed"], Severity.Error);
            }
        }
    }
}
