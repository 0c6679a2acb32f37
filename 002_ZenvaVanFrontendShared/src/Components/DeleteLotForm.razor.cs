/*
 * Renders a confirmation form that asks the backend to delete one lot, identified by the
 * MapLocationID of the Building parameter, or a skeleton card while Building is null. Setting
 * Building rebuilds the DeleteLotRequest model, and submitting the form passes that model to the
 * flux service's RequestDeleteLotAsync. The submit handler writes _isBusy and _errorMessage, and
 * the render tree reads them to disable the button and show a warning. WhenDone tells the parent
 * that a request was accepted.
 */
namespace ZenvaVan.Frontend.Shared.Components
{
    using System;
    using System.Threading.Tasks;
    using ZenvaVan.Frontend.Shared.Services.Interfaces;
    using ZenvaVan.Shared.Models.API.Requests.Flux;
    using ZenvaVan.Shared.Models.Mappings;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using MudBlazor;

    public class DeleteLotForm : ComponentBase
    {
        #region PROPERTIES

        /// <summary>
        /// Set while the service call runs; the rendered submit button is disabled while this is
        /// true.
        /// </summary>
        private bool _isBusy;

        [Parameter]
        public PlainMapLocation Building
        {
            get
            {
                return _building;
            }
            set
            {
                _building = value;
                // Every assignment replaces the model, so the request targets the building
                // currently passed in. A null building falls back to a default request, which the
                // placeholder branch never submits.
                _model = _building == null ? new DeleteLotRequest() : new DeleteLotRequest(_building.MapLocationID);
            }
        }
        /// <summary>
        /// Non-null default: if the parent omits Building, the form still renders with this empty
        /// location, and _model keeps its default, which is not linked to any ID.
        /// </summary>
        private PlainMapLocation _building { get; set; } = new PlainMapLocation();
        private DeleteLotRequest _model = new DeleteLotRequest();
        private string _errorMessage = string.Empty;

        // Injects
        [Inject]
        public IFluxService fluxService { get; set; }
        [Inject]
        public IDialogService DialogService { get; set; }
        [Inject]
        public NavigationManager Navigation { get; set; }
        [Inject]
        public IUserSessionService sessionService { get; set; }
        [Inject]
        public ISnackbar toastService { get; set; }
        #endregion

        #region PARAMETERS

        // WhenDone
        [Parameter]
        public Action? WhenDone { get; set; }

        #endregion

        #region METHODS

        private async Task RequestDeleteLotAsync()
        {
            // Blazor re-renders at the first await of this handler, so the cleared error and the
            // disabled button are visible while the request runs.
            _isBusy = true;
            _errorMessage = string.Empty;
            try
            {
                await fluxService.RequestDeleteLotAsync(_model);
                toastService.Add("De aanvraag om de kavel te verwijderen is ingediend. Deze wordt vannacht doorgevoerd, tot die tijd staat het verzoek links van de kaart.", Severity.Normal);
                // Reached only when the call did not throw; the toast is shown first and the
                // parent is notified after it.
                WhenDone?.Invoke();
            }
            catch (UnauthorizedRequestException)
            {
                // Authentication failures are handed to the session service and leave no form
                // error.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException apiException)
            {
                // The API's own message becomes the warning text.
                _errorMessage = apiException.Response.Message;
            }
            catch (Exception)
            {
                // Catches any failure not matched by the handlers above and shows a generic retry
                // message.
                _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
            }
            // Runs after success and after every caught exception, so a failed attempt can be
            // retried.
            _isBusy = false;
        }
        #endregion

        #region RENDERING

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // For a null Building, a pulsing skeleton card stands in for the form, and the method
            // returns before any EditForm is built.
            if (Building == null)
            {
                // Loading placeholder
                builder.OpenComponent<MudCard>(0);
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<MudCardHeader>(2);
                    card.AddAttribute(3, "CardHeaderContent", (RenderFragment)(header =>
                    {
                        header.OpenComponent<MudSkeleton>(4);
                        header.AddComponentParameter(5, "SkeletonType", SkeletonType.Text);
                        header.AddComponentParameter(6, "Animation", Animation.Pulse);
                        header.CloseComponent();
                    }));
                    card.CloseComponent();

                    card.OpenComponent<MudCardContent>(7);
                    card.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
                    {
                        // The loop draws four skeleton text lines and reuses sequence numbers 9 to
                        // 11 on each pass, which is valid because they come from one source
                        // location.
                        for (var line = 0; line < 4; line++)
                        {
                            content.OpenComponent<MudSkeleton>(9);
                            content.AddComponentParameter(10, "SkeletonType", SkeletonType.Text);
                            content.AddComponentParameter(11, "Animation", Animation.Pulse);
                            content.CloseComponent();
                        }
                    }));
                    card.CloseComponent();

                    card.OpenComponent<MudCardActions>(12);
                    card.AddAttribute(13, "ChildContent", (RenderFragment)(actions =>
                    {
                        actions.OpenComponent<MudSkeleton>(14);
                        actions.AddComponentParameter(15, "SkeletonType", SkeletonType.Rectangle);
                        actions.AddComponentParameter(16, "Animation", Animation.Pulse);
                        actions.CloseComponent();
                        actions.OpenComponent<MudSpacer>(17);
                        actions.CloseComponent();
                    }));
                    card.CloseComponent();
                }));
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<EditForm>(18);
            builder.AddComponentParameter(19, "Model", _model);
            // With no validator inside the EditForm, each submit is treated as valid and calls
            // RequestDeleteLotAsync.
            builder.AddComponentParameter(20, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, RequestDeleteLotAsync));
            builder.AddAttribute(21, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                form.OpenComponent<MudCardActions>(22);
                form.AddAttribute(23, "ChildContent", (RenderFragment)(actions =>
                {
                    actions.OpenComponent<MudButton>(24);
                    actions.AddComponentParameter(25, "ButtonType", ButtonType.Submit);
                    actions.AddComponentParameter(26, "Variant", Variant.Filled);
                    actions.AddComponentParameter(27, "Color", Color.Primary);
                    actions.AddComponentParameter(28, "Disabled", _isBusy);
                    actions.AddAttribute(29, "ChildContent", (RenderFragment)(label =>
                    {
                        // Building is non-null here because the null case returned earlier.
                        label.AddContent(30, "Ik wil de kavel " + Building.Name + " inderdaad verwijderen");
                    }));
                    actions.CloseComponent();
                    actions.OpenComponent<MudSpacer>(31);
                    actions.CloseComponent();
                }));
                form.CloseComponent();
                // Sequence numbers 90 to 93 keep the optional alert apart from the button frames.
                // The alert shows only after an attempt stored a non-blank message.
                if (!string.IsNullOrWhiteSpace(_errorMessage))
                {
                    form.OpenComponent<MudAlert>(90);
                    form.AddComponentParameter(91, "Severity", Severity.Warning);
                    form.AddAttribute(92, "ChildContent", (RenderFragment)(alert => alert.AddContent(93, _errorMessage)));
                    form.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
        #endregion
    }
}
