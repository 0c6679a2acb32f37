/*
 * Blazor component that loads organisations from the administration service, shows them in a
 * table, and lets the user create, edit or delete one through MudBlazor dialogs. After any dialog
 * that closes without being canceled, the list is fetched again. Rows are narrowed by a
 * case-insensitive name search and by a column filter whose checked options are applied or cleared
 * through the filter context.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System.Linq.Expressions;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class OrganisationsTable : ComponentBase
    {
        #region properties
        /// <summary>
        /// Stays null until the first successful load. A failed load leaves the previous value in
        /// place.
        /// </summary>
        private IEnumerable<PlainOrganisation> Organisations { get; set; }
        [Inject]
        private IAdministrationService administrationService { get; set; }
        [Inject]
        private IUserSessionService sessionService { get; set; }
        [Inject]
        private ISnackbar toastService { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        public IDialogService DialogService { get; set; }
        /// <summary>
        /// True only while the initial load in OnInitializedAsync is running.
        /// </summary>
        private bool _isBusy { get; set; }
        private IEnumerable<PlainOrganisation> Orgs = new List<PlainOrganisation>();
        public bool isAdmin { get; set; }

        #endregion

        #region methods

        /// <summary>
        /// Replaces Organisations with a fresh fetch. Unauthorized requests are handed to the
        /// session service. Any other exception shows a warning toast and navigates to /admin,
        /// leaving the list unchanged.
        /// </summary>
        private async Task LoadOrganisationsAsync()
        {
            try
            {
                Organisations = await administrationService.GetOrganisationsAsync();
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (Exception)
            {
                toastService.Add("Er ging iets mis met het laden van de organisaties...", Severity.Warning);
                Navigation.NavigateTo(uri: "/admin");
            }
        }

        /// <summary>
        /// Sets the busy flag around the first load, so it is cleared once LoadOrganisationsAsync
        /// returns.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _isBusy = true;

            await LoadOrganisationsAsync();


            _isBusy = false;
        }

        private async Task HandleNewAsync()
        {
            DialogOptions dialogOptions = new()
            {
                FullWidth = true,
                MaxWidth = MaxWidth.Medium
            };

            IDialogReference dialogRef = DialogService.Show<OrganisationCreationDialog>("Organisatie aanmaken", dialogOptions);
            
            var dialogResult = await dialogRef.Result;
            
            // Reloads only when the dialog was closed without canceling. StateHasChanged runs
            // either way, so the table re-renders after the dialog closes.
            if (dialogResult.Canceled != true)
            {
                await LoadOrganisationsAsync();
            }

            StateHasChanged();
        }

        private async Task HandleEditAsync(PlainOrganisation org)
        {
            // Binds the clicked row's organisation to the dialog's Organisation parameter through
            // a typed expression, so a renamed property fails at compile time.
            DialogParameters<EditOrganisationDialog> parameters = new()
            {
                { Org => Org.Organisation, org },
            };
            
            // Unlike the create and delete dialogs, this one sets NoHeader, so the title passed to
            // Show is not displayed.
            DialogOptions dialogOptions = new()
            {
                FullWidth = true,
                MaxWidth = MaxWidth.Medium,
                NoHeader = true
            };

            IDialogReference dialogRef = DialogService.Show<EditOrganisationDialog>("Organisatie wijzigen", parameters, dialogOptions);

            var dialogResult = await dialogRef.Result;
            
            if (dialogResult.Canceled != true)
            {
                await LoadOrganisationsAsync();
            }

            StateHasChanged();
        }

        private async Task HandleDeleteAsync(PlainOrganisation org)
        {
            DialogParameters<DeleteOrganisationDialog> parameters = new()
            {
                { Org => Org.Organisation, org },
            };

            DialogOptions dialogOptions = new()
            {
                FullWidth = true,
                MaxWidth = MaxWidth.Medium
            };

            IDialogReference dialogRef = DialogService.Show<DeleteOrganisationDialog>("Organisatie verwijderen", parameters, dialogOptions);

            var dialogResult = await dialogRef.Result;
            
            if (dialogResult.Canceled != true)
            {
                await LoadOrganisationsAsync();
            }

            StateHasChanged();
        }

        private string ShortenString(string name)
        {
            // Keeps the first 20 characters and appends "...". A 25-character name becomes 23
            // characters. The range requires the name to have at least 20 characters.
            return name[..20] + "...";
        }

        #endregion

        #region filter

        // quickfilter
        private Func<PlainOrganisation, bool> _quickFilter => x =>
        {
            // A null, empty or whitespace search matches every row. Otherwise a row matches when
            // its Name contains the search text ignoring case, so "zen" matches "Zenva".
            if (string.IsNullOrWhiteSpace(_searchString))
                return true;

            if (x.Name.Contains(_searchString, StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        };

        //filter
        private FilterDefinition<PlainOrganisation> _filterDefinition;
        private string _searchString = string.Empty;
        private HashSet<string> options = [];
        private HashSet<string> _selectedOptions = [];
        private HashSet<string> _filterOptions = [];

        /// <summary>
        /// Only changes the pending selection. Nothing is filtered until ApplyFilterAsync copies
        /// it.
        /// </summary>
        private void SelectedChanged(bool value, string option)
        {
            if (value)
                _selectedOptions.Add(option);
            else
                _selectedOptions.Remove(option);
        }

        private async Task ClearFilterAsync(FilterContext<PlainOrganisation> context)
        {
            // Resets both the pending and the applied sets to every option before clearing the
            // column filter.
            _selectedOptions = [.. options];
            _filterOptions = [.. options];
            await context.Actions.ClearFilterAsync(_filterDefinition);
        }

        private async Task ApplyFilterAsync(FilterContext<PlainOrganisation> context)
        {
            // Commits the pending selection. An empty selection skips ApplyFilterAsync, so
            // whatever filter is already active stays as it is.
            _filterOptions = [.. _selectedOptions];
            if (_filterOptions.Any())
                await context.Actions.ApplyFilterAsync(_filterDefinition);

        }

        private HashSet<string> HashSetIt(IEnumerable<PlainOrganisation> orgs)
        {
            return [];
        }

        #endregion
    }
}
