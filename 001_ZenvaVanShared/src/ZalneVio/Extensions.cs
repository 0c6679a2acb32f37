using System.Globalization;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace ZalneVio.Shared.Extensions;

public static class StringExtensions
{
    // The character classes of ASP.NET Core Identity's password rules: ASCII digits and letters,
    // anything else (non-ASCII letters included) counts as non-alphanumeric. Null gives false.
    public static bool HasNumber(this string? text) => text?.Any(c => c >= '0' && c <= '9') ?? false;
    public static bool HasLowerCase(this string? text) => text?.Any(c => c >= 'a' && c <= 'z') ?? false;
    public static bool HasUpperCase(this string? text) => text?.Any(c => c >= 'A' && c <= 'Z') ?? false;
    public static bool HasNonAlphaNumeric(this string? text) =>
        text?.Any(c => !(c >= '0' && c <= '9') && !(c >= 'a' && c <= 'z') && !(c >= 'A' && c <= 'Z')) ?? false;

    /// <summary>
    /// True when the url starts with baseUrl and has a path after it (a picture key).
    /// </summary>
    public static bool CheckForPathAfterUrl(this string? url, string baseUrl)
    {
        return url != null && url.StartsWith(baseUrl, StringComparison.OrdinalIgnoreCase) && url.Length > baseUrl.Length;
    }

    /// <summary>
    /// Keeps only ASCII letters, digits, '.', '-' and '_' of a file name.
    /// </summary>
    public static string WithoutStrangeCharacters(this string text)
    {
        return Regex.Replace(text ?? string.Empty, "[^A-Za-z0-9._-]", string.Empty);
    }

    /// <summary>
    /// The two-letter flag code of a culture name ("nl-NL" gives "nl", "en-GB" gives "gb"); an
    /// empty or unknown name gives the code of defaultLanguage, or "" without one.
    /// </summary>
    public static string GetTwoLetterLanguageNameFromName(this string cultureName, CultureInfo? defaultLanguage = null)
    {
        if (!string.IsNullOrWhiteSpace(cultureName))
        {
            try
            {
                return CultureInfo.GetCultureInfo(cultureName).GetTwoLetterLanguageName();
            }
            catch (CultureNotFoundException) { }
        }
        return defaultLanguage?.GetTwoLetterLanguageName() ?? string.Empty;
    }
}

public static class CultureInfoExtensions
{
    /// <summary>
    /// Flags are named by country: a specific culture gives its region in lower case ("gb" for
    /// en-GB), a neutral one its language.
    /// </summary>
    public static string GetTwoLetterLanguageName(this CultureInfo culture)
    {
        if (culture.IsNeutralCulture || string.IsNullOrEmpty(culture.Name))
            return culture.TwoLetterISOLanguageName;
        return new RegionInfo(culture.Name).TwoLetterISORegionName.ToLowerInvariant();
    }
}

public static class TimeSpanExtensions
{
    /// <summary>
    /// "hh:mm": 8 hours gives "08:00"; whole days are left out.
    /// </summary>
    public static string FormatTimeSpan(this TimeSpan timeSpan) => timeSpan.ToString(@"hh\:mm");

    /// <summary>
    /// A time of day as a UTC DateTime whose TimeOfDay is that time.
    /// </summary>
    public static DateTime ToDateTime(this TimeSpan timeOfDay) => DateTime.UnixEpoch.Add(timeOfDay);
}

public static class NumberExtensions
{
    public static string ForceDotAsDecimalSeperator(this double number) => number.ToString(CultureInfo.InvariantCulture);
}

public static class EnumerableExtensions
{
    /// <summary>
    /// The average, or 0 for a null or empty sequence.
    /// </summary>
    public static decimal AverageOrZero<T>(this IEnumerable<T>? items, Func<T, decimal> selector)
    {
        return items != null && items.Any() ? items.Average(selector) : 0m;
    }
}

public static class ClaimExtensions
{
    /// <summary>
    /// The first claim of the type as T: text as it is, numbers and booleans parsed, anything else
    /// read as JSON. Default when the claim is missing.
    /// </summary>
    public static T GetClaim<T>(this IEnumerable<Claim> claims, string type)
    {
        var claim = claims.FirstOrDefault(c => c.Type == type);
        if (claim == null)
            return default!;
        if (typeof(T) == typeof(string))
            return (T)(object)claim.Value;
        var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (target.IsPrimitive || target == typeof(decimal))
            return (T)Convert.ChangeType(claim.Value, target, CultureInfo.InvariantCulture);
        return JsonConvert.DeserializeObject<T>(claim.Value)!;
    }
}

public static class FireAndForgetExtensions
{
    /// <summary>
    /// Lets a task run on without awaiting it; a failure is written to the console.
    /// </summary>
    public static void AndForget(this Task task)
    {
        task.ContinueWith(t => Console.Error.WriteLine(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
    }
}

public static class HttpClientExtensions
{
    /// <summary>
    /// DELETE with the value as JSON body.
    /// </summary>
    public static Task<HttpResponseMessage> DeleteAsJsonAsync<T>(this HttpClient httpClient, string requestUri, T value)
    {
        return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Delete, requestUri) { Content = JsonContent.Create(value) });
    }
}
