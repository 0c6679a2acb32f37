/*
 * Checks how OpeningTime renders through a resource-backed localizer. It also checks how
 * Translation and PlainTranslation pick a text from a culture name, falling back to English and
 * then Dutch when a text is missing or empty.
 */
using System.Globalization;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Tests.Shared;

// Opening times as text and the language fallbacks of Translation.
public class TranslationTests
{
    [Fact]
    public void OpeningTime_FormatsRange_ClosedFirst_AndEmptyForHalfRange()
    {
        var factory = new ResourceManagerStringLocalizerFactory(Options.Create(new LocalizationOptions()), NullLoggerFactory.Instance);
        IStringLocalizer<AdministrativeTexts> localizer = new StringLocalizer<AdministrativeTexts>(factory);
        TimeSpan eight = TimeSpan.FromHours(8), halfSix = new(17, 30, 0);

        Assert.Equal("08:00-17:30", new OpeningTime(eight, halfSix, false).Translate(localizer));
        // Being closed takes precedence over the times, so the localized Closed text is returned
        // even with a full range.
        Assert.Equal(localizer["Closed"].Value, new OpeningTime(eight, halfSix, true).Translate(localizer));
        // A range missing either end gives an empty string rather than half a range.
        Assert.Equal("", new OpeningTime(eight, null, false).Translate(localizer));
        Assert.Equal("", new OpeningTime(null, halfSix, false).Translate(localizer));
    }

    [Theory]
    [InlineData("nl", "NL")]
    [InlineData("en-GB", "NL")]
    [InlineData("de-AT", "DE")]
    [InlineData("fr", "NL")]
    [InlineData("it", "NL")]
    public void Translate_FallsBackThroughEnglishToDutch(string language, string expected)
    {
        // English is empty and the last two languages are null, so every language except German
        // falls through to Dutch; an empty string counts as missing just like null.
        Assert.Equal(expected, new Translation("NL", "", "DE", null, null).Translate(language));
    }

    [Fact]
    public void Translate_UsesEnglishForMissingLanguages_AlsoForPlainTranslations()
    {
        var plain = new PlainTranslation("NL", "EN", null, "", "ES");
        // en-GB as a CultureInfo and fr-FR as a string both give English, the latter by fallback.
        // es finds the Spanish text, and NL-nl still finds Dutch despite its odd casing.
        Assert.Equal(("EN", "EN", "ES", "NL"), (plain.Translate(new CultureInfo("en-GB")), plain.Translate("fr-FR"), plain.Translate("es"), plain.Translate("NL-nl")));
    }
}
