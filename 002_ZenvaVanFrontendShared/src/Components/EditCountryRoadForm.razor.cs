/*
 * Edits a country road by submitting a change request through the flux service rather than
 * altering the road itself. Setting the CountryRoad parameter copies its fields into a
 * ChangeCountryRoadRequest model, the form inputs write straight into that model, and a valid
 * submit sends it. While no road is set, a card of pulsing skeleton placeholders replaces the
 * form. Unauthorized responses go to the session service, other failures become a warning under
 * the form, and WhenDone runs only after a successful submit.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using ZalneVio.Shared.Exceptions;

namespace ZenvaVan.Frontend.Shared.Components;

public class EditCountryRoadForm : ComponentBase
{
    /// <summary>
    /// _isBusy disables the submit button while a request is in flight; _errorMessage, when not
    /// blank, is rendered as a warning under the form.
    /// </summary>
    private bool _isBusy;
    private string _errorMessage = string.Empty;
    [Parameter]
    public PlainCountryRoad? CountryRoad
    {
        get => _countryRoad;
        // Rebuilding the model here means a different CountryRoad value from the parent replaces
        // edits not yet submitted; the same road passed again keeps them.
        set
        {
            if (ReferenceEquals(_countryRoad, value))
            {
                return;
            }
            _countryRoad = value;
            // A null road leaves the previous _model untouched; BuildRenderTree then shows the
            // skeleton instead of the form, so that model is not displayed.
            if (_countryRoad is null)
            {
                return;
            }
            _model = new ChangeCountryRoadRequest(
                _countryRoad.Name,
                _countryRoad.MaxSpeed,
                _countryRoad.IsOneWay,
                _countryRoad.Surface,
                _countryRoad.CountryRoadID,
                _countryRoad.CarsAllowed
                );
        }
    }
    [Inject] public IFluxService fluxService { get; set; }
    [Inject] public IDialogService DialogService { get; set; }
    [Inject] public NavigationManager Navigation { get; set; }
    [Inject] public IUserSessionService sessionService { get; set; }
    [Inject] public ISnackbar toastService { get; set; }
    [Parameter] public Action WhenDone { get; set; }
    /// <summary>
    /// This starts as an empty instance rather than null, so the first road assigned is never
    /// reference-equal to it and always builds a fresh model.
    /// </summary>
    PlainCountryRoad? _countryRoad { get; set; } = new();
    ChangeCountryRoadRequest _model = new();

    /// <summary>
    /// This runs only through OnValidSubmit, so it starts after EditForm validation of _model has
    /// passed.
    /// </summary>
    private async Task UpdateCountryRoadAsync()
    {
        // These are set before the await, so the render Blazor performs when the handler yields
        // already disables the button and clears the old error.
        _isBusy = true;
        _errorMessage = string.Empty;
        try
        {
            await fluxService.RequestChangeCountryRoadAsync(_model);
            toastService.Add("De aanvraag om de weg te wijzigen is ingediend. Deze wordt vannacht doorgevoerd, tot die tijd staat het verzoek links van de kaart.", Severity.Normal);
            // This is reached only when the request did not throw, so the parent is told to move
            // on only after a successful submit.
            WhenDone.Invoke();
        }
        catch (UnauthorizedRequestException)
        {
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException ex)
        {
            var apiError = ex.Response;
            _errorMessage = apiError.Message;
        }
        catch (Exception)
        {
            _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
        }
        _isBusy = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (CountryRoad is null)
        {
            BuildSkeleton(builder);
            return;
        }

        builder.OpenComponent<EditForm>(32);
        builder.AddComponentParameter(33, "Model", _model);
        // The callback is created against this component, so Blazor re-renders the form after the
        // submit task completes, showing the reset busy state and any error.
        builder.AddComponentParameter(34, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, UpdateCountryRoadAsync));
        builder.AddAttribute(35, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            form.OpenComponent<MudTextField<string>>(36);
            form.AddComponentParameter(37, "Label", "Naam van weg");
            form.AddComponentParameter(38, "Variant", Variant.Outlined);
            form.AddComponentParameter(39, "Value", _model.Name);
            // Each ValueChanged writes directly into _model, so edited values survive re-renders
            // until a different road instance is assigned.
            form.AddComponentParameter(40, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Name = value));
            form.CloseComponent();

            form.OpenComponent<MudTextField<string>>(42);
            form.AddComponentParameter(43, "Label", "Ondergrond van de weg");
            form.AddComponentParameter(44, "Variant", Variant.Outlined);
            form.AddComponentParameter(45, "Value", _model.Surface);
            form.AddComponentParameter(46, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Surface = value));
            form.CloseComponent();

            form.OpenComponent<MudNumericField<int?>>(48);
            form.AddComponentParameter(49, "Label", "Maximale snelheid (leeglaten mag)");
            form.AddComponentParameter(50, "Variant", Variant.Outlined);
            form.AddComponentParameter(51, "Value", _model.MaxSpeed);
            form.AddComponentParameter(52, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _model.MaxSpeed = value));
            form.CloseComponent();

            // AddCheckBox uses five sequence numbers from its start, so 54 takes 54 through 58, 60
            // takes 60 through 64 and 65 takes 65 through 69, all distinct and below the card
            // actions at 70.
            AddCheckBox(form, 54, _model.IsOneWay, value => _model.IsOneWay = value, "Eenrichtingsverkeer?");
            AddCheckBox(form, 60, _model.CarsAllowed, value => _model.CarsAllowed = value, "Zijn auto's toegestaan?");
            // The flip option is shown only for one-way roads; unticking one-way hides it but
            // leaves FlipRoadDirection at its last value in the model.
            if (_model.IsOneWay)
            {
                AddCheckBox(form, 65, _model.FlipRoadDirection, value => _model.FlipRoadDirection = value, "Flip richting van weg");
            }

            form.OpenComponent<MudCardActions>(70);
            form.AddAttribute(71, "ChildContent", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(72);
                actions.AddComponentParameter(73, "ButtonType", ButtonType.Submit);
                actions.AddComponentParameter(74, "Variant", Variant.Filled);
                actions.AddComponentParameter(75, "Color", Color.Primary);
                actions.AddComponentParameter(76, "Disabled", _isBusy);
                actions.AddAttribute(77, "ChildContent", (RenderFragment)(button => button.AddContent(78, "Wijzigingen opslaan")));
                actions.CloseComponent();

                actions.OpenComponent<MudSpacer>(80);
                actions.CloseComponent();
            }));
            form.CloseComponent();
            if (!string.IsNullOrWhiteSpace(_errorMessage))
            {
                form.OpenComponent<MudAlert>(81);
                form.AddComponentParameter(82, "Severity", Severity.Warning);
                form.AddAttribute(83, "ChildContent", (RenderFragment)(alert => alert.AddContent(84, _errorMessage)));
                form.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each call site passes a fixed starting sequence, which lets Blazor's diff match every
    /// checkbox across renders, including the conditional one.
    /// </summary>
    private void AddCheckBox(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue, string text)
    {
        builder.OpenComponent<MudCheckBox<bool>>(sequence);
        builder.AddComponentParameter(sequence + 1, "Value", value);
        builder.AddComponentParameter(sequence + 2, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
        builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 4, text)));
        builder.CloseComponent();
    }

    /// <summary>
    /// This builds a placeholder card with one header line, four content lines and a rectangle in
    /// the actions row. Its sequence numbers never render in the same pass as the form's, because
    /// BuildRenderTree returns right after calling it.
    /// </summary>
    private static void BuildSkeleton(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardHeader>(2);
            card.AddAttribute(3, "CardHeaderContent", (RenderFragment)(header => AddSkeleton(header, 4, SkeletonType.Text)));
            card.CloseComponent();

            card.OpenComponent<MudCardContent>(8);
            card.AddAttribute(9, "ChildContent", (RenderFragment)(content =>
            {
                AddSkeleton(content, 10, SkeletonType.Text);
                AddSkeleton(content, 14, SkeletonType.Text);
                AddSkeleton(content, 18, SkeletonType.Text);
                AddSkeleton(content, 22, SkeletonType.Text);
            }));
            card.CloseComponent();

            card.OpenComponent<MudCardActions>(26);
            card.AddAttribute(27, "ChildContent", (RenderFragment)(actions =>
            {
                // AddSkeleton uses sequence through sequence + 2, so the calls at 4, 10, 14, 18,
                // 22 and 28 never overlap, and the spacer takes 31.
                AddSkeleton(actions, 28, SkeletonType.Rectangle);
                actions.OpenComponent<MudSpacer>(31);
                actions.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void AddSkeleton(RenderTreeBuilder builder, int sequence, SkeletonType skeletonType)
    {
        builder.OpenComponent<MudSkeleton>(sequence);
        builder.AddComponentParameter(sequence + 1, "SkeletonType", skeletonType);
        builder.AddComponentParameter(sequence + 2, "Animation", Animation.Pulse);
        builder.CloseComponent();
    }
}
