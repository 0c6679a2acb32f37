/*
 * Builds a request for a new lot from a polygon supplied by the parent. Setting Polygon replaces
 * _model with a request that has a placeholder name and a marker at the mean of the polygon's
 * vertices. While Polygon is null, a pulsing skeleton card is shown. Otherwise an EditForm shows a
 * name field bound to _model.Name and a submit button. A valid submit runs NewLotAsync, which
 * sends _model through fluxService and then either shows a toast and calls WhenDone, or turns the
 * failure into a warning alert below the form.
 */
using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components {
    public class NewLotForm : ComponentBase {
        private bool _isBusy = false;

        /// <summary>
        /// Starts as an empty list rather than null, so the skeleton card only appears once the
        /// parent explicitly passes null.
        /// </summary>
        IEnumerable<PlainDbCoords>? _polygon { get; set; } = new List<PlainDbCoords>();

        [Parameter]
        public IEnumerable<PlainDbCoords> Polygon {
            get => _polygon; 
            // Assigning a different non-empty polygon replaces _model; passing the same polygon
            // again keeps the name already typed.
            set {
                if (ReferenceEquals(_polygon, value)) {
                    return;
                }
                _polygon = value;
                if (value != null && value.Any()) {
                    // The marker is the plain average of the vertex coordinates, not an area
                    // centroid. For example, vertices (52.0, 4.0), (52.2, 4.4) and (52.1, 4.2)
                    // give a marker at (52.1, 4.2). A polygon that repeats its first vertex to
                    // close itself counts that point twice. A null or empty polygon leaves the
                    // previous _model untouched.
                    _model = new NewLotRequest(
                        "Naam van de kavel",
                        new PlainDbCoords(
                            Polygon.Select(l => l.Latitude).Average(), 
                            Polygon.Select(l=> l.Longitude).Average()),
                        Polygon);
                }
            }
        }


        /// <summary>
        /// Shared by the Polygon setter, the name field and NewLotAsync; this exact object is what
        /// gets submitted.
        /// </summary>
        NewLotRequest _model = new();
        string _errorMessage = string.Empty;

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
        
        [Parameter]
        public Action? WhenDone { get; set; }

        /// <summary>
        /// _isBusy disables the submit button while the request is awaited. The specific exception
        /// types are caught before the general one, because the first matching catch wins. An
        /// unauthorized request sets no message and leaves handling to the session service.
        /// </summary>
        private async Task NewLotAsync() {
            _isBusy = true;
            _errorMessage = string.Empty;

            try {
                await fluxService.RequestNewLotAsync(_model);
                toastService.Add($"De aanvraag voor de nieuwe kavel is ingediend. Deze wordt vannacht doorgevoerd, tot die tijd staat het verzoek links van de kaart.", Severity.Normal);
                // WhenDone runs only after a successful request, never after a failure.
                WhenDone?.Invoke();
            } catch (UnauthorizedRequestException) {
                await sessionService.HandleUnauthenticatedRequestAsync();
            } catch (ApiException ex) {
                var response = ex.Response;
                // The server's message from the API error response is shown as-is in the alert.
                _errorMessage = response.Message;
            } catch (Exception) {
                _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
            }

            // Every exception is caught above, so this line runs after success and after each
            // failure, and the button re-enables in both cases.
            _isBusy = false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (Polygon == null) {
                builder.OpenComponent<MudCard>(0);
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(card => {
                    card.OpenComponent<MudCardHeader>(2);
                    card.AddAttribute(3, "CardHeaderContent", (RenderFragment)(header => {
                        // Each AddSkeleton call uses three sequence numbers (n, n+1 and n+2). That
                        // is why the calls step by 3 (4, then 9, 12, 15, 18, then 23) and the next
                        // component starts at 7 or 26.
                        AddSkeleton(header, 4, SkeletonType.Text);
                    }));
                    card.CloseComponent();

                    card.OpenComponent<MudCardContent>(7);
                    card.AddAttribute(8, "ChildContent", (RenderFragment)(content => {
                        AddSkeleton(content, 9, SkeletonType.Text);
                        AddSkeleton(content, 12, SkeletonType.Text);
                        AddSkeleton(content, 15, SkeletonType.Text);
                        AddSkeleton(content, 18, SkeletonType.Text);
                    }));
                    card.CloseComponent();

                    card.OpenComponent<MudCardActions>(21);
                    card.AddAttribute(22, "ChildContent", (RenderFragment)(actions => {
                        AddSkeleton(actions, 23, SkeletonType.Rectangle);
                        actions.OpenComponent<MudSpacer>(26);
                        actions.CloseComponent();
                    }));
                    card.CloseComponent();
                }));
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<EditForm>(30);
            builder.AddAttribute(31, "Model", _model);
            // NewLotAsync takes no EditContext; the factory overload wraps the parameterless
            // method.
            builder.AddAttribute(32, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, NewLotAsync));
            builder.AddAttribute(33, "ChildContent", (RenderFragment<EditContext>)(context => form => {
                form.OpenComponent<MudTextField<string>>(34);
                form.AddAttribute(35, "Label", "Naam van kavel");
                form.AddAttribute(36, "Variant", Variant.Outlined);
                // Value and ValueChanged form a manual two-way binding that writes edits straight
                // into _model.Name, so a later Polygon change overwrites the typed name.
                form.AddAttribute(37, "Value", _model.Name);
                form.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<string>(this, value => {
                    _model.Name = value;
                }));
                form.CloseComponent();

                form.OpenComponent<MudCardActions>(39);
                form.AddAttribute(40, "ChildContent", (RenderFragment)(actions => {
                    actions.OpenComponent<MudButton>(41);
                    actions.AddAttribute(42, "ButtonType", ButtonType.Submit);
                    actions.AddAttribute(43, "Variant", Variant.Filled);
                    actions.AddAttribute(44, "Color", Color.Primary);
                    actions.AddAttribute(45, "Disabled", _isBusy);
                    actions.AddAttribute(46, "ChildContent", (RenderFragment)(button => {
                        button.AddContent(47, "Wijzigingen opslaan");
                    }));
                    actions.CloseComponent();

                    actions.OpenComponent<MudSpacer>(48);
                    actions.CloseComponent();
                }));
                form.CloseComponent();
                // The alert is only added when _errorMessage is non-blank. It uses its own
                // sequence range, 90 to 93, so it cannot collide with the frames above.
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

        /// <summary>
        /// Uses sequence, sequence + 1 and sequence + 2. Callers must leave a gap of at least 3
        /// between calls, or sequence numbers will repeat.
        /// </summary>
        private static void AddSkeleton(RenderTreeBuilder builder, int sequence, SkeletonType type) {
            builder.OpenComponent<MudSkeleton>(sequence);
            builder.AddAttribute(sequence + 1, "SkeletonType", type);
            builder.AddAttribute(sequence + 2, "Animation", Animation.Pulse);
            builder.CloseComponent();
        }
    }
}
