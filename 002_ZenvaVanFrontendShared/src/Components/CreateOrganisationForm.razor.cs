/*
 * Backs a form that creates an organisation from the bound request model, then optionally uploads
 * a logo and map image for it. On start it loads the user's culture into the model, and the
 * language picker can replace it. Submitting sends the model and passes the returned token to the
 * session service, so the later calls run in the new organisation's session. It then uploads any
 * chosen files, closes the host dialog and reloads into the admin area. API errors show on the
 * form, while upload failures only raise a warning toast and do not stop completion.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Extensions;


namespace ZenvaVan.Frontend.Shared.Components;

public partial class CreateOrganisationForm : ComponentBase
{
    [Inject] public IAdministrationService administrationService { get; set; }
    [Inject] public NavigationManager Navigation { get; set; }
    [Inject] public IUserService UserService { get; set; }
    [Inject] public IUserSessionService sessionService { get; set; }
    [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }
    [Inject] public ISnackbar toastService { get; set; }
    /// <summary>
    /// Called after a successful creation and before navigation; a host must supply it, as a null
    /// delegate throws there and the generic catch reports an unknown error.
    /// </summary>
    [Parameter] public Action WhenDone { get; set; } = default!;
    [Parameter] public EventCallback Close { get; set; }
    [Inject] public IDialogService DialogService { get; set; }

    CreateOrganisationRequest _model = new();
    IBrowserFile _organisationLogoFile { get; set; }
    IBrowserFile _organisationMapImageFile { get; set; }

    /// <summary>
    /// Set for the whole submission and cleared after every caught outcome.
    /// </summary>
    private bool _isBusy;
    string _errorMessage = string.Empty;
    private string cultureString = string.Empty;
    private string twoLetterCultureString = string.Empty;

    protected override async Task OnInitializedAsync()
    {
        cultureString = await UserService.GetUserCultureAsync();
        _model.CultureString = cultureString;
        // Passes ApiSharedConstants.DefaultCulture as the fallback; recomputed whenever the picker
        // changes the culture.
        twoLetterCultureString =
            cultureString.GetTwoLetterLanguageNameFromName(
                ApiSharedConstants.DefaultCulture);
    }

    private async Task CreateOrganisationAsync()
    {
        _isBusy = true;
        _errorMessage = string.Empty;

        try
        {
            var jwt = await administrationService.CreateOrganisationAsync(_model);

            // Runs before the uploads so they use the new token; it gets the culture loaded at
            // start, not one chosen in the picker.
            await sessionService.ProcessJWTAsync(jwt, cultureString);

            toastService.Add(_localizer["CreateOrganisationSuccess"].Value.Replace("%organisationname%", _model.Name),
                Severity.Normal);

            if (_organisationLogoFile != null)
            {
                try
                {
                    var result = await administrationService.UploadOrganisationLogoAsync(_organisationLogoFile);
                    // A false result is thrown so the catch below treats it like any other upload
                    // failure: a warning toast, and creation still counts as done.
                    if (result == false)
                        throw new Exception("Deze error zou afgevangen moeten worden met een toast");

                    toastService.Add(_localizer["UploadLogoSuccess"].Value, Severity.Success);
                }
                catch
                {
                    toastService.Add(_localizer["UnknownError"].Value, Severity.Warning);
                }
            }

            if (_organisationMapImageFile != null)
            {
                try
                {
                    var result = await administrationService.UploadOrganisationMapImageAsync(_organisationMapImageFile);
                    if (result == false)
                        throw new Exception("Deze error zou afgevangen moeten worden met een toast");

                    toastService.Add(_localizer["UploadMapImageSuccess"].Value, Severity.Success);
                }
                catch
                {
                    toastService.Add(_localizer["UnknownError"].Value, Severity.Warning);
                }
            }

            // This is reached only after creation and any uploads have finished. A failure before
            // this line leaves the form open with its error shown. The dialog closes first: a
            // navigation dismisses open dialogs as cancelled. The forced reload restarts the app
            // from the new organisation's session, as OrganisationSwitcher does.
            WhenDone();
            Navigation.NavigateTo("/admin", forceLoad: true);
        }
        catch (UnauthorizedRequestException ex)
        {
            // An unauthorised response goes to the session service and sets no form error.
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (ApiException ex)
        {
            var response = ex.Response;
            // The API's own message becomes the form's error text.
            _errorMessage = response.Message;
        }
        catch (Exception ex)
        {
            // Handles every other exception type, since the more specific catches above take
            // theirs first.
            _errorMessage = _localizer["UnknownError"].Value;
        }

        _isBusy = false;
    }

    void FilesChanged(IBrowserFile file)
    {
        // Keeps only the latest selection; picking again replaces it.
        _organisationLogoFile = file;
    }

    public void RedirectToRegister()
    {
        Navigation.NavigateTo("/authentication/register");
    }

    public async Task OpenLanguagePickerDialog()
    {
        var parameters = new DialogParameters();

        var options = new DialogOptions
        {
            CloseOnEscapeKey = true,
            FullWidth = true,
        };

        var dialog = await DialogService.Show<LanguagePickerDialog>(_localizer["ChooseLanguage"], parameters, options).Result;

        if (!dialog.Canceled)
        {
            // A cancelled dialog keeps the previous culture; data that isn't a string sets it to
            // empty.
            _model.CultureString = dialog.Data as string ?? string.Empty;

            twoLetterCultureString =
                _model.CultureString.GetTwoLetterLanguageNameFromName(
                    ApiSharedConstants.DefaultCulture);
        }
    }

    public async Task CloseDialog()
    {
        await Close.InvokeAsync();
    }
}
