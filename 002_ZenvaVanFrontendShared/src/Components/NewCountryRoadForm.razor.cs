/*
 * Code-behind for a form that submits a new country road request built from a drawn line. Setting
 * Line to a different sequence creates a fresh NewCountryRoadRequest holding the line, placeholder
 * texts and the current start and end road IDs. Setting either road ID afterwards writes it
 * straight into that request, so the model carries the latest IDs whichever order the parameters
 * arrive in. NewCountryRoadAsync sends the model through the flux service, then shows a toast and
 * calls WhenDone, or on failure routes to the session service or fills _errorMessage.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System.ComponentModel.DataAnnotations;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class NewCountryRoadForm
{
    private IEnumerable<PlainDbCoords> _line { get; set; } = new List<PlainDbCoords>();

    [Parameter]
    public int? StartPointAttachedRoadID
    {
        get => startPointAttachedRoadID; 
        set 
        {
            // The value is kept in the field as well as copied into the model, so a later Line
            // change that rebuilds the request still picks it up. For example, setting start ID 5
            // and then a new Line gives a request with 5, and setting 7 afterwards updates that
            // request to 7.
            startPointAttachedRoadID = value;

            if (_model is not null)
            {
                _model.StartPointConnectsToCountryRoadID = value;
            }
        } 
    }

    [Parameter]
    public int? EndPointAttachedRoadID
    {
        get => endPointAttachedRoadID;
        set
        {
            endPointAttachedRoadID = value;

            if (_model is not null)
            {
                _model.EndPointConnectsToCountryRoadID = value;
            }
        }
    }

    [Parameter]
    public IEnumerable<PlainDbCoords> Line
    {
        get => _line; 
        set
        {
            if (ReferenceEquals(_line, value))
            {
                return;
            }
            _line = value;

            // A different Line replaces the whole request with defaults; passing the same Line
            // again keeps the edited fields. The current start and end road IDs are copied in at
            // this moment.
            _model = new NewCountryRoadRequest("Naam van de weg", null, false, value, "Wegmateriaal", StartPointAttachedRoadID, EndPointAttachedRoadID, true);
        }
    }

    [Inject]
    public IFluxService fluxService { get; set; } = null!;

    [Inject]
    public IDialogService DialogService { get; set; } = null!;

    [Inject]
    public NavigationManager Navigation { get; set; } = null!;

    [Inject]
    public IUserSessionService sessionService { get; set; } = null!;

    [Inject]
    public ISnackbar toastService { get; set; } = null!;


    [Parameter]
    public Action WhenDone { get; set; } = null!;

    private int? startPointAttachedRoadID;
    private int? endPointAttachedRoadID;

    /// <summary>
    /// Replaced wholesale by the Line setter, while the road ID setters only patch its two
    /// connection fields.
    /// </summary>
    private NewCountryRoadRequest _model = new();

    private bool _isBusy = false;
    private string _errorMessage = string.Empty;

    private async Task NewCountryRoadAsync()
    {
        _isBusy = true;
        _errorMessage = string.Empty;

        try
        {
            await fluxService.RequestNewCountryRoadAsync(_model);

            toastService.Add("De aanvraag voor de nieuwe weg is ingediend. Deze wordt vannacht doorgevoerd, tot die tijd staat het verzoek links van de kaart.");

            WhenDone();
        }
        catch (UnauthorizedRequestException)
        {
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException err)
        {
            _errorMessage = err.Response.Message;
        }
        catch (Exception)
        {
            _errorMessage = "Een onbekende fout is opgetreden; probeer het opnieuw";
        }

        // Cleared on every path because each handler swallows its exception.
        _isBusy = false;
    }

}
