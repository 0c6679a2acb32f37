/*
 * Lets the signed-in user move to another organisation assigned to them. On init it reads the
 * current organisation ID from the session and loads the assigned organisations. The
 * autocomplete's Search filters that list. Picking an organisation through the org setter or
 * HandleChange leads to HandleChangeAsync, which requests a new login token and hands it to the
 * session service. It then reloads the admin page. _isBusy is true while either step runs.
 */
using Microsoft.AspNetCore.Components;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.Mappings;
using MudBlazor;
using ZalneVio.Shared.Exceptions;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class OrganisationSwitcher
    {
        [Inject] public required IAdministrationService AdministrationService { get; set; }
        [Inject] public required IUserService UserService { get; set; }
        /// <summary>
        /// Holds the current organisation. It is 0 when the session has none, and it is updated
        /// only after a switch succeeds, so a failed switch can be retried.
        /// </summary>
        private int organisationID { get; set; }
        private bool _isBusy { get; set; }
        [Inject] required public ISnackbar toastService { get; set; }
        [Inject] public required IUserSessionService UserSessionService { get; set; }

        private IEnumerable<PlainShortOrganisation> Organisations { get; set; } = new List<PlainShortOrganisation>();
        private PlainShortOrganisation _org = new();
        public PlainShortOrganisation org
        {
            get => _org;
            set
            {
                _org = value;
                // Only a real ID (above 0) that differs from the current one starts a switch, so
                // setting the current organisation again does nothing. The call is not awaited, so
                // the setter returns at once.
                if (value is not null && value.OrganisationID > 0 && value.OrganisationID != organisationID)
                {
                    HandleChangeAsync(value.OrganisationID).AndForget();
                }
            }
        }
        [Inject] public required NavigationManager Navigation { get; set; }

        [Parameter] public Action? WhenDone { get; set; }

        private Task<IEnumerable<PlainShortOrganisation>> Search(string value, CancellationToken token)
        {
            // if text is null or empty, show all other organisations
            if (string.IsNullOrWhiteSpace(value))
            {
                return Task.FromResult(Organisations.Where(o => o.OrganisationID != organisationID));
            }
            // Case-insensitive substring match on Name. Here the current organisation is not left
            // out, so "ab" matches both "Abc" and "Cab".
            return Task.FromResult(Organisations.Where(o => o.Name.ToLower().Contains(value.ToLower())));
        }

        public async Task HandleChangeAsync(int value)
        {
            if (value != organisationID)
            {
                _isBusy = true;

                try
                {
                    ZenvaVan.Shared.Models.API.Responses.Authentication.LoginResponse loginResponse = await UserService.ChangeUserOrganisationAsync(value);
                    string? culture = await UserService.GetUserCultureAsync();
                    toastService.Add("Aanpassen van je organisatie is gelukt!", MudBlazor.Severity.Success);
                    // The new token is processed before organisationID changes and before
                    // navigating, so the reload starts with the new organisation's session.
                    await UserSessionService.ProcessJWTAsync(loginResponse.Token, culture);
                    organisationID = value;
                    WhenDone?.Invoke(); // direct afsluiten
                    // forceLoad does a full page reload, so components that cached the old
                    // organisation load again.
                    Navigation.NavigateTo("/admin", forceLoad: true);
                }
                catch (UnauthorizedRequestException)
                {
                    await UserSessionService.HandleUnauthenticatedRequestAsync();
                }
                catch
                {
                    toastService.Add("Aanpassen van je organisatie is mislukt; probeer het opnieuw!", MudBlazor.Severity.Error);
                }

                _isBusy = false;
            }
        }

        public async Task HandleChange(ChangeEventArgs e)
        {
            if (e.Value is null)
            {
                return;
            }

            // The event value is expected to be a PlainOrganisation. A null value is ignored
            // above.
            int value = ((PlainOrganisation)e.Value).OrganisationID;

            await HandleChangeAsync(value);
        }

        protected override async Task OnInitializedAsync()
        {
            _isBusy = true;

            try
            {
                organisationID = await UserSessionService.GetOrganisationIDOrThrowExceptionAsync();
            }
            catch (ArgumentNullException)
            {
                organisationID = 0;
            }
            catch (Exception)
            {
                await UserSessionService.HandleUnauthenticatedRequestAsync();
            }

            try
            {
                Organisations = await UserSessionService.GetAssignedOrganisationsAsync();
            }
            catch (UnauthorizedRequestException)
            {
                await UserSessionService.HandleUnauthenticatedRequestAsync();
            }

            _isBusy = false;
        }
    }
}
