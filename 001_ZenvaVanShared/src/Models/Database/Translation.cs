/*
 * Stores one text in Dutch, English, German, French and Spanish and picks the variant for a
 * culture by its language prefix. Missing German, French or Spanish text falls back to English,
 * and missing English falls back to Dutch, which is also the result for Dutch and for any other
 * language. PlainTranslation holds the same five texts without a key, and its extension methods
 * build a temporary Translation, so both types share one fallback rule.
 */
using Microsoft.Extensions.Localization;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

using System.Text.Json.Serialization;


namespace ZenvaVan.Shared.Models.Database
{
    public class Translation
    {
        public int TranslationID { get; set; }

        public string DutchText { get; set; }
        public string EnglishText { get; set; }
        public string GermanText { get; set; }
        public string FrenchText { get; set; }
        public string SpanishText { get; set; }

        public Translation(string dutchText, string englishText, string germanText, string frenchText, string spanishText)
        {
            DutchText = dutchText;
            EnglishText = englishText;
            GermanText = germanText;
            FrenchText = frenchText;
            SpanishText = spanishText;
        }

        public string Translate(CultureInfo culture)
        {
            return Translate(culture.Name);
        }

        public string Translate(string language)
        {
            // Lower-cases the name and keeps the part before the first hyphen, so "de-DE", "DE"
            // and "de" all reach the German case. An empty name, as from the invariant culture,
            // falls to the default case and returns DutchText; a null language throws on ToLower.
            switch (language.ToLower().Split("-")[0])
            {
                case "nl":
                    // Dutch is returned as stored, even when empty, with no further fallback.
                    return DutchText;
                case "en":
                    if (!string.IsNullOrEmpty(EnglishText)) return EnglishText;
                    else return DutchText;
                case "de":
                    // The fallback call lands in the English case, which never recurses; with
                    // empty GermanText and EnglishText the result is DutchText.
                    if (!string.IsNullOrEmpty(GermanText)) return GermanText;
                    else return Translate("en-GB");
                case "fr":
                    if (!string.IsNullOrEmpty(FrenchText)) return FrenchText;
                    else return Translate("en-GB");
                case "es":
                    if (!string.IsNullOrEmpty(SpanishText)) return SpanishText;
                    else return Translate("en-GB");
                default:
                    return DutchText;
            }
        }
    }

    public static class PlainTranslationExtensions
    {
        /// <summary>
        /// Copies the five texts into a new Translation that has no ID; only the two Translate
        /// extensions below use it.
        /// </summary>
        private static Translation ConvertToNonPlain(this PlainTranslation plainTranslation)
        {
            return new Translation(plainTranslation.DutchText, plainTranslation.EnglishText, plainTranslation.GermanText, plainTranslation.FrenchText, plainTranslation.SpanishText);
        }

        public static string Translate(this PlainTranslation plainTranslation, string cultureName)
        {
            return plainTranslation.ConvertToNonPlain().Translate(cultureName);
        }

        public static string Translate(this PlainTranslation plainTranslation, CultureInfo culture)
        {
            return plainTranslation.ConvertToNonPlain().Translate(culture);
        }
    }
    /// <summary>
    /// Key-free holder of the same five texts; null texts are treated like empty ones by the
    /// fallback checks in Translate.
    /// </summary>
    public class PlainTranslation
    {
        public string DutchText { get; set; }
        public string EnglishText { get; set; }
        public string GermanText { get; set; }
        public string FrenchText { get; set; }
        public string SpanishText { get; set; }

        public PlainTranslation()
        {
        }

        public PlainTranslation(string dutchText, string englishText, string germanText, string frenchText, string spanishText)
        {
            DutchText = dutchText;
            EnglishText = englishText;
            GermanText = germanText;
            FrenchText = frenchText;
            SpanishText = spanishText;
        }
    }
}
