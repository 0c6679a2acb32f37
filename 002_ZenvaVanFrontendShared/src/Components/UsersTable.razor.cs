using ZenvaVan.Frontend.Shared.Services;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Shared.Exceptions;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class UsersTable
{

    /// <summary>
    /// Leden van deze organisatie
    /// </summary>
    private IEnumerable<PlainUser> Users { get; set; }

    /// <summary>
    /// Dienst om gebruikers op te halen
    /// </summary>
    [Inject]
    private IUserService userService { get; set; } = null!;
    
    /// <summary>
    /// Dienst om sessie info op te halen
    /// </summary>
    [Inject]
    private IUserSessionService sessionService { get; set; } = null!;
    
    /// <summary>
    /// Service om te toasten
    /// </summary>
    [Inject]
    private ISnackbar toastService { get; set; } = null!;
    
    /// <summary>
    /// Service om neer te kunnen navigeren
    /// </summary>
    [Inject]
    private NavigationManager Navigation { get; set; } = null!;
    
    /// <summary>
    /// Service om dialogs te tonen
    /// </summary>
    [Inject]
    public IDialogService DialogService { get; set; } = null!;

    /// <summary>
    /// Vertaluingen
    /// </summary>
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
    

    /// <summary>
    /// Huidige overzicht
    /// </summary>
    IEnumerable<PlainUser> users = new List<PlainUser>();

    private string _searchString = string.Empty;
    
    /// <summary>
    /// Geeft aan of er wordt geladen
    /// </summary>
    private bool _isBusy { get; set; }

    /// <summary>
    /// Is de gebruiker admin?
    /// </summary>
    public bool isAdmin { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The grid is replaced by a skeleton until users and admin status are loaded.
        _isBusy = true;

        try
        {
            Users = await userService.GetUsersAsync();
            isAdmin = await sessionService.IsAdminAsync();
        }
        catch (UnauthorizedRequestException)
        {
            // An unauthorised load is passed to the session service instead of showing a toast.
            await sessionService.HandleUnauthenticatedRequestAsync();
        }
        catch (Exception) // Vangen alle andere fouten 
        {
            toastService.Add("Er ging iets mis met het laden van de users...", Severity.Warning);
            Navigation.NavigateTo("/");
        }

        _isBusy = false;
    }

    /// <summary>
    /// Toont een confirmatie dialog
    /// als bevesting, verwijderd	hij de acitviteit
    /// </summary>
    /// <param name="user">Gebruiker dat we verwijderen</param>
    private async Task HandleDeleteAsync (PlainUser user)
    {
        // The key "User" must match the parameter name that DeleteUserDialog declares, or the user
        // does not reach the dialog.
        var parameters = new DialogParameters
        {
            {"User", user}
        };
        var dialogOptions = new DialogOptions()
        {
            FullWidth = true,
            MaxWidth = MaxWidth.Medium
        };
        
        // laat dialog zien
        var confirmedDialog = await DialogService.Show<DeleteUserDialog>($"User verwijderen", parameters, dialogOptions).Result;

        // The list is only reloaded when the dialog is confirmed; cancelling keeps the current
        // rows.
        if (!confirmedDialog.Canceled)
        {
            Users = await userService.GetUsersAsync();
        }
        
        // The handler runs from a dialog result, so a re-render is requested explicitly to show
        // the new list.
        StateHasChanged();
    }

    private Func<PlainUser, bool> _quickFilter => x =>
    {
        if (string.IsNullOrWhiteSpace(_searchString))
            return true;

        if (x.Email.Contains(_searchString, StringComparison.OrdinalIgnoreCase))
            return true;

        return false;
    };
    
    /// <summary>
    /// Toont een dialoog om een nieuwe gebruiker uit te noden
    /// </summary>
    private async Task HandleAddUserAsync()
    {
        var dialogOptions = new DialogOptions()
        {
            FullWidth = true,
            MaxWidth = MaxWidth.Medium
        };
        
        // laat dialog zien
        await DialogService.Show<ZenvaVan.Dashboard.Components.AddUserDialog>($"User uitnodigen", dialogOptions).Result;

        // Reloads and re-renders after the invite dialog closes, whatever its result.
        Users = await userService.GetUsersAsync();
        StateHasChanged();
    }

}
