/*
 * Code-behind for a Blazor component that shows and changes the user's language. On initialisation
 * it loads the user's stored culture and reduces it to a two-letter language name for display.
 * Confirming the language picker dialog saves the chosen culture for the user, switches the
 * session language and refreshes the displayed name. Cancelling the dialog leaves everything as it
 * was.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using ZalneVio.Shared.Extensions;
using System.Globalization;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class UserSettings
    {
        [Inject] public IUserSessionService UserSessionService { get; set; } = default!;
        [Inject] public IUserService UserService { get; set; } = default!;
        [Inject] IAdministrationService administrationService { get; set; } = default!;
        [Inject] public IDialogService DialogService { get; set; } = default!;
        [Inject] public IBrowserService BrowserService { get; set; } = default!;
        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;
        [Inject] public IUserSessionService sessionService { get; set; } = default!;
        [Inject] public ISnackbar toastService { get; set; } = default!;

        /// <summary>
        /// This is set to true only while the stored culture loads during initialisation.
        /// </summary>
        private bool _isBusy { get; set; }
        /// <summary>
        /// This starts empty and is filled once initialisation finishes. It is rewritten after each
        /// confirmed language change.
        /// </summary>
        private string twoLetterCultureString = string.Empty;
        string _errorMessage = string.Empty;

        protected override async Task OnInitializedAsync()
        {

            // get culture of user and parse to flags.field
            _isBusy = true;
            // The default culture is passed as the fallback language for the conversion.
            twoLetterCultureString = (await UserService.GetUserCultureAsync())
                .GetTwoLetterLanguageNameFromName(defaultLanguage: ApiSharedConstants.DefaultCulture);
            _isBusy = false;
        }


        public async Task OpenLanguagePickerDialog()
        {
            // build dialog parameters
            var dialogParams = new DialogParameters();
            var dialogOpts = new DialogOptions()
            {
                CloseOnEscapeKey = true,
                FullWidth = true
            };

            // open dialog
            var dialog = await DialogService.Show<LanguagePickerDialog>(
                _localizer["ChooseLanguage"],
                dialogParams,
                dialogOpts
            ).Result;

            // handle callback.
            if (!dialog.Canceled)
            {
                // If the dialog returns no string, the default culture's name is used, so a
                // confirmed dialog always produces a culture to apply.
                var cultureString = (dialog.Data as string) ?? ApiSharedConstants.DefaultCulture.Name;
                // The culture is saved for the user before the session language changes. The
                // CultureInfo constructor throws for a culture name it does not recognise.
                await UserService.UpdateUserCultureAsync(cultureString);

                // Set Language
                await sessionService.UpdateLanguageAsync(new CultureInfo(cultureString));
                // Unlike the call in OnInitializedAsync, this one passes no default language.
                twoLetterCultureString = cultureString.GetTwoLetterLanguageNameFromName();
            }
        }
    }
}
