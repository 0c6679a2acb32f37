/*
 * Turns an OpeningTime into display text: the localized "Closed" entry when it is always closed,
 * otherwise "start-end" built from both UTC times with FormatTimeSpan.
 */
#nullable disable
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Translations;
using Microsoft.Extensions.Localization;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Extensions;

public static class OpeningTimeExtensions
{
    #region -- Public Methods --

    public static string Translate( this OpeningTime openingTime, IStringLocalizer<AdministrativeTexts> localizer )
    {
        if ( openingTime.AlwaysClosed ) return localizer[ "Closed" ].ToString();
        // AlwaysClosed is checked first and wins even when times are set; a missing bound yields
        // an empty string rather than a half range.
        if ( openingTime.StartTimeUtc is null || openingTime.EndTimeUtc is null ) return string.Empty;
        return $"{openingTime.StartTimeUtc?.FormatTimeSpan() ?? string.Empty}-{openingTime.EndTimeUtc?.FormatTimeSpan() ?? string.Empty}";
    }

    #endregion
}
