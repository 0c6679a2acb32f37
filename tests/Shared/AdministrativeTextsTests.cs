/*
 * Builds a localizer for AdministrativeTexts from the resource manager without any host. It checks
 * that keys read by components resolve to real text, and that the event-deletion confirmation has
 * its placeholder filled.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Tests.Shared;

public class AdministrativeTextsTests
{
    private static readonly IStringLocalizer<AdministrativeTexts> Localizer = new StringLocalizer<AdministrativeTexts>(
        new ResourceManagerStringLocalizerFactory(Options.Create(new LocalizationOptions()), NullLoggerFactory.Instance));

    [Fact]
    public void ComponentKeysShowTheirText()
    {
        // DeleteEventDialog's button and the error text that its forms read.
        Assert.False(Localizer["IAmSure"].ResourceNotFound);
        // A key with no resource comes back as its own name, so a value equal to the key would
        // mean the lookup fell back.
        Assert.NotEqual("IAmSure", Localizer["IAmSure"].Value);
        Assert.False(Localizer["UnknownError"].ResourceNotFound);

        // DeleteEventDialog's confirmation, built as the dialog builds it.
        var text = Localizer["DeleteEvent?"].Value.Replace("%eventname%", "Bingo");
        Assert.Contains("Bingo", text);
        // No % left means the %eventname% placeholder was the only one in the text.
        Assert.DoesNotContain("%", text);
    }
}
