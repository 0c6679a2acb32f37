/*
 * Edits an organisation in a form. Assigning the Organisation parameter copies its fields into an
 * UpdateOrganisationRequest that the form binds to. UpdateOrganisationAsync sends that request,
 * then uploads any logo and map image files the user picked, each in a separate call. A failed
 * upload only shows a warning toast, while a failure of the main update sets an error message or
 * is passed to the session service when unauthorized. A language picker dialog writes the chosen
 * culture into the request, and the WhenDone and Close callbacks notify the parent after a
 * successful save or when the form is closed.
 */
using CustomIcons;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class EditOrganisationForm
{
    private PlainOrganisation _org { get; set; } = new();

    [Parameter]
    public PlainOrganisation Organisation
    {
        get => _org;
        // Each assignment rebuilds _model from the incoming organisation, so any unsaved edits in
        // the form are replaced. A missing coordinate object becomes zero, for example a null
        // CentreCoords gives latitude 0 and longitude 0 in the request.
        set
        {
            _org = value;
            _model = new UpdateOrganisationRequest(_org.OrganisationID, 
                _org.Name, 
                _org.IsDemo,
                _org.SentUpgradeRequest,
                _org.CultureString,
                _org.CampingStreet, 
                _org.CampingPostalCode, 
                _org.CampingCity, 
                _org.EmailInvoice, 
                _org.EmailContact, 
                _org.PhoneNumber, 
                _org.NumberOfLots, 
                _org.CentreCoords?.Latitude ?? decimal.Zero, 
                _org.CentreCoords?.Longitude ?? decimal.Zero, 
                _org.MinimumZoom, 
                _org.MaximumZoom, 
                _org.DefaultZoom, 
                _org.EvtaraEnabled, 
                _org.MapRotationEnabled)
            {
                MapImageBottomLeftLatitude = _org.MapImageBottomLeftCoords?.Latitude ?? decimal.Zero,
                MapImageBottomLeftLongitude = _org.MapImageBottomLeftCoords?.Longitude ?? decimal.Zero,
                MapImageTopRightLatitude = _org.MapImageTopRightCoords?.Latitude ?? decimal.Zero,
                MapImageTopRightLongitude = _org.MapImageTopRightCoords?.Longitude ?? decimal.Zero
            };

        }
    }

    [Inject]
    public IAdministrationService administrationService { get; set; } = default!;

    [Inject]
    public NavigationManager Navigation { get; set; } = null!;

    [Inject]
    public IUserSessionService sessionService { get; set; } = default!;

    [Inject]
    public ISnackbar toastService { get; set; } = default!;

    [Inject]
    public IDialogService DialogService { get; set; } = default!;
    
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

    [Parameter]
    public Action WhenDone { get; set; } = default!;
    
    [Parameter]
    public EventCallback Close { get; set; }

    private UpdateOrganisationRequest _model = new();
    private string _errorMessage = string.Empty;
    private bool _isBusy = false;
    /// <summary>
    /// Stays null until a file is chosen, and the null check in UpdateOrganisationAsync then skips
    /// that upload.
    /// </summary>
    private IBrowserFile _organisationLogoFile { get; set; } = null!;
    private IBrowserFile _organisationMapImageFile { get; set; } = null!;

    private async Task UpdateOrganisationAsync()
    {
        // The error message is cleared before the call so a message from an earlier attempt is not
        // shown after a retry.
        _isBusy = true;
        _errorMessage = string.Empty;

        try
        {
            await administrationService.UpdateOrganisationAsync(_model);
            // The success toast appears as soon as the organisation data is saved, before any
            // upload, with the %organisationname% placeholder replaced by the model's name.
            toastService.Add(_localizer["UpdateOrganisationSuccess"].Value.Replace("%organisationname%", _model.Name));

            if (_organisationLogoFile != null)
            {
                try
                {
                    // The upload uses the ID of the organisation that was passed in. A false
                    // result is turned into an exception so the catch below shows the same warning
                    // toast as a thrown error, and the rest of the save continues.
                    if (!await administrationService.UploadOrganisationLogoAsync(Organisation.OrganisationID, _organisationLogoFile))
                    {
                        throw new Exception("Deze error zou afgevangen moeten worden met een toast");
                    }
                    
                    toastService.Add(_localizer["UploadLogoSuccess"], Severity.Success);
                }
                catch
                {
                    toastService.Add(_localizer["UnknownError"], Severity.Warning);
                }

            }
            
            if (_organisationMapImageFile != null)
            {
                try
                {
                    if (!await administrationService.UploadOrganisationMapImageAsync(Organisation.OrganisationID, _organisationMapImageFile))
                    {
                        throw new Exception("Deze error zou afgevangen moeten worden met een toast");
                    }
                    
                    toastService.Add(_localizer["UploadMapImageSuccess"], Severity.Success);
                }
                catch
                {
                    toastService.Add(_localizer["UnknownError"], Severity.Warning);
                }

            }


            // Runs only when the main update succeeded, even if one of the uploads failed.
            WhenDone();
        }
        catch (UnauthorizedRequestException)
        {
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException ex)
        {
            var response = ex.Response;
            // The API's own message from the response is shown in the form.
            _errorMessage = response.Message;
        }
        catch (Exception)
        {
            _errorMessage = _localizer["UnknownError"];
        }

        // Every exception from the update is caught above, so the busy flag is reset on success
        // and on failure.
        _isBusy = false;
    }

    private void OrganisationMapImageFileChanged(IBrowserFile file)
    {
        _organisationMapImageFile = file;
    }

    private void OrganisationLogoFileChanged(IBrowserFile file)
    {
        _organisationLogoFile = file;
    }

    public async Task OpenLanguagePickerDialog()
    {
        DialogParameters dlgParameters = new DialogParameters();

        DialogOptions dlgOptions = new DialogOptions
            { CloseOnEscapeKey = true, FullWidth = true };

        var dialog = DialogService.Show<LanguagePickerDialog>(_localizer["ChooseLanguage"],
            dlgParameters, dlgOptions);

        var dialogResult = await dialog.Result;
        if (!dialogResult.Canceled)
        {
            // A result that is not a string sets the culture to an empty string. A cancelled
            // dialog leaves it unchanged.
            _model.CultureString = dialogResult.Data as string ?? string.Empty;
        }
    }

    public async Task CloseDialog()
    {
        // Closing is left to the parent through the callback.
        await Close.InvokeAsync();
    }
}
