/*
 * Renders a confirmation form that asks the backend to delete one country road, or a skeleton card
 * while the road is null. Setting the CountryRoad parameter builds a DeleteCountryRoadRequest from
 * the road's ID, and submitting the form sends that request through the flux service. The submit
 * handler writes _isBusy and _errorMessage, and the render tree reads them to disable the button
 * and show a warning. The optional WhenDone callback tells the parent once a request has been
 * accepted.
 */
namespace ZenvaVan.Frontend.Shared.Components
{
    using System;
    using System.Threading.Tasks;
    using ZenvaVan.Frontend.Shared.Services.Interfaces;
    using ZenvaVan.Shared.Models.API.Requests.Flux;
    using ZenvaVan.Shared.Models.Mappings.Flux;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using MudBlazor;

    public class DeleteCountryRoadForm : ComponentBase
    {

        #region PROPERTIES

        /// <summary>
        /// True while the delete request is running; the submit button is rendered disabled for
        /// that time, so repeated clicks have no effect.
        /// </summary>
        private bool _isBusy;

        [Parameter]
        public PlainCountryRoad CountryRoad
        {
            get
            {
                return _countryRoad;
            }
            set
            {
                _countryRoad = value;
                // The model is rebuilt on every assignment, so it carries the ID of the road
                // currently passed in. A null road gives a default request, but the render tree
                // then shows only the placeholder, so nothing can submit it.
                _model = _countryRoad == null ? new DeleteCountryRoadRequest() : new DeleteCountryRoadRequest(_countryRoad.CountryRoadID);
            }
        }
        /// <summary>
        /// Starts as an empty road rather than null. If the parent never sets CountryRoad, the form
        /// renders with this default and _model stays the default request, which is not tied to any
        /// road ID.
        /// </summary>
        private PlainCountryRoad _countryRoad { get; set; } = new PlainCountryRoad();
        private DeleteCountryRoadRequest _model = new DeleteCountryRoadRequest();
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

        private async Task RequestDeleteCountryRoadAsync()
        {
            // Clearing the error removes the warning from an earlier attempt. Blazor re-renders
            // when this handler first yields, so the button shows as disabled while the call runs.
            _isBusy = true;
            _errorMessage = string.Empty;
            try
            {
                await fluxService.RequestDeleteCountryRoadAsync(_model);
                toastService.Add("De aanvraag om de weg te verwijderen is ingediend. Deze wordt vannacht doorgevoerd, tot die tijd staat het verzoek links van de kaart.", Severity.Normal);
                // Reached only when the service call did not throw, so the parent is not told
                // about failed attempts.
                WhenDone?.Invoke();
            }
            catch (UnauthorizedRequestException)
            {
                // An unauthorized response goes to the session service instead of becoming a form
                // error, so _errorMessage stays empty here.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException apiException)
            {
                // The server's message is shown as it is in the warning alert.
                _errorMessage = apiException.Response.Message;
            }
            catch (Exception)
            {
                _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
            }
            // Runs after success and after each caught exception, so the button is enabled again
            // for another attempt.
            _isBusy = false;
        }
        #endregion

        #region RENDERING

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // For a null road, a pulsing skeleton card shaped like the form is shown: one header
            // line, four text lines and a button-sized block.
            if (CountryRoad == null)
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
                        // Each pass reuses sequence numbers 9 to 11, which Blazor accepts because
                        // they mark the same source location.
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
            // No validator component sits inside this EditForm, so every submit counts as valid
            // and goes straight to RequestDeleteCountryRoadAsync.
            builder.AddComponentParameter(20, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, RequestDeleteCountryRoadAsync));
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
                        label.AddContent(30, "Ik wil de weg " + CountryRoad.Name + " inderdaad verwijderen");
                    }));
                    actions.CloseComponent();
                    actions.OpenComponent<MudSpacer>(31);
                    actions.CloseComponent();
                }));
                form.CloseComponent();
                // Numbering from 90 keeps the alert's frames apart from the button frames above.
                // The alert appears only when the last attempt stored a non-blank error.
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
