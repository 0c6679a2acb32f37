/*
 * Code-behind for a language selector. On initialization it reads the current culture from the
 * session service, and choosing a language hands the new culture back to that same service.
 * _isBusy is raised around each await.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using System.Globalization;

namespace ZenvaVan.Frontend.Shared.Components;

public partial class LanguagePicker : ComponentBase
{
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

    private bool _isBusy { get; set; } = false;

    public CultureInfo currentCulture { get; set; } = null!;

    [Inject]
    public IUserSessionService sessionService { get; set; } = null!;

    public async Task UpdateLanguageAsync(CultureInfo culture)
    {
        _isBusy = true;

        await sessionService.UpdateLanguageAsync(culture);

        _isBusy = false;
    }

    /// <summary>
    /// Matches five exact culture names to native-language labels that start with two spaces. Any
    /// other name, such as "en-US", yields an empty string.
    /// </summary>
    private string LanguageName(CultureInfo culture)
    {
        if(culture.Name == "nl-NL")
        {
            return "  Nederlands";
        }
        if(culture.Name == "en-GB")
        {
            return "  English";
        }
        if (culture.Name == "de-DE")
        {
            return "  Deutsch";
        }
        if (culture.Name == "fr-FR")
        {
            return "  Français";
        }
        if (culture.Name == "es-ES")
        {
            return "  Español";
        }

        return string.Empty;
    }

    protected async override Task OnInitializedAsync()
    {
        _isBusy = true;

        // currentCulture stays null until this await completes.
        currentCulture = await sessionService.GetCurrentLanguageAsync();

        _isBusy = false;
    }
}
