/*
 * Code-behind for a form that submits a lot rename request. The Building parameter seeds a
 * ChangeLotRequest with the building's name and map location ID, and the form edits that model.
 * UpdateLotAsync sends the model through the flux service, then shows a toast and calls WhenDone.
 * On failure it either hands off to the session service or puts a message in _errorMessage, with
 * _isBusy set for the length of the call.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class EditLotForm
{
    private PlainMapLocation _building { get; set; } = new();

    [Parameter]
    public PlainMapLocation Building 
    {
        get => _building;

        set 
        {
            if (ReferenceEquals(_building, value))
            {
                return;
            }
            _building = value;

            if (_building is not null)
            {
			    // Rebuilding the model here means any edits typed into the form are discarded
			    // whenever a different non-null Building arrives; the same Building passed again
			    // keeps them, and a null value keeps the previous model.
			    _model = new(_building.Name, _building.MapLocationID);
            }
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


	/// <summary>
	/// Starts empty until a non-null Building is assigned; this is the object the form binds to and
	/// the one UpdateLotAsync sends.
	/// </summary>
	private ChangeLotRequest _model = new();

    private bool _isBusy = false;
    private string _errorMessage = string.Empty;

    private async Task UpdateLotAsync()
    {
        _isBusy = true;
        _errorMessage = string.Empty;

        try
        {
            await fluxService.RequestChangeLotAsync(_model);

            toastService.Add("De aanvraag om de naam van de kavel te wijzigen is ingediend. Deze wordt vannacht doorgevoerd, tot die tijd staat het verzoek links van de kaart.");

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

        // Reached on every path because no handler rethrows, so the busy flag is always cleared,
        // even after a failed request.
        _isBusy = false;
    }
}
