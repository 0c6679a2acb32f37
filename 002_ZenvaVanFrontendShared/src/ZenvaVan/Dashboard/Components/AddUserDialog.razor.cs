/*
 * Backs a dialog that creates a user. On initialization it loads the organisations and sorts them
 * by name. Submitting sends the bound request model through the user service, shows a success
 * toast and closes with an Ok result. A failure shows a warning and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using ZenvaVan.Shared.Translations;
using MudBlazor;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Dashboard.Components;

public partial class AddUserDialog
{
    [CascadingParameter] private MudDialogInstance MudDialog { get; set; } = default!;

    // Injection of needed services
    [Inject] private IUserSessionService UserSessionService { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;
    [Inject] public IUserService authService { get; set; } = default!;
    [Inject] private ISnackbar toastService { get; set; } = default!;
    [Inject] private IAdministrationService administrationService { get; set; } = default!;

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

    private readonly AddUserRequest _model = new();
    private string _errorMessage = string.Empty;
    private bool _isBusy;

    IEnumerable<PlainOrganisation> Organisations;

    private async Task AddUserAsync()
    {
        _isBusy = true;
        try
        {
            await authService.TryAddUserAsync(_model);
            toastService.Add(_localizer["UserCreated"], Severity.Success);
            Done();
        }
        catch (ApiException e)
        {
            ApiResponse DataObj = e.Response;
            // Get error message from ZenvaVan response body > Message
            _errorMessage = DataObj.Message;
            toastService.Add(_errorMessage, Severity.Warning);
        }
        catch (Exception)
        {
            toastService.Add(_localizer["UnknownError"], Severity.Warning);
        }

        // Reached after success or either catch; on success the dialog has already closed.
        _isBusy = false;
    }

    protected override async Task OnInitializedAsync()
    {
        _isBusy = true;
        Organisations = await administrationService.GetOrganisationsAsync();
        // OrderBy is deferred, so the sort runs again each time the list is enumerated.
        Organisations = Organisations.OrderBy(a => a.Name);
        _isBusy = false;
    }

    private void Cancel() => MudDialog.Close(DialogResult.Cancel());
    /// <summary>
    /// Ok(true) lets the caller tell a created user apart from a cancelled dialog.
    /// </summary>
    private void Done()   => MudDialog.Close(DialogResult.Ok(true));
}
