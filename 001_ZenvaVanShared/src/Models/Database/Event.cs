/*
 * Stores an event placed at a latitude and longitude for one organisation. It has a translated
 * name and description, an optional marker icon and picture key, a date with optional start and
 * end times, daily or weekly repeat flags, enrolment counts and an optional external-site button.
 * The full constructor converts the date to UTC, turns the optional time spans into DateTime
 * values through an imported extension, and stamps the creation and update times.
 */
using System;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Models.Database
{
    public class Event
    {
        public int EventID { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        public Translation NameTranslation { get; set; }

        public string? MarkerIconName { get; set; }
        public Translation DescriptionTranslation { get; set; }
        public DateTime? StartingTimeUtc { get; set; }
        public DateTime Date { get; set; }
        public DateTime? EndingTimeUtc { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime LastUpdateUtc { get; set; }
        public bool IsVisible { get; set; }
        public string? PictureKey { get; set; }
        public bool RepeatsDaily { get; set; }
        public bool RepeatsWeekly { get; set; }
        public bool AllowOnlineEnroll { get; set; }
        public int MaxParticipants { get; set; }
        public int CurrentParticipants { get; set; }
        public bool HasButtonToExternalSite { get; set; }
        public virtual Translation ExternalSiteButtonText { get; set; }
        public virtual Translation ExternalSiteButtonLink { get; set; }

        public Event()
        {

        }
        public Event(decimal latitude, decimal longitude, int organisationID, Translation nameTranslation, string markerIconName, Translation descriptionTranslation, TimeSpan? startingTimeUtc, DateTime date, TimeSpan? endingTime, bool isVisible, bool repeatsDaily, bool repeatsWeekly, bool allowOnlineEnroll, string pictureKey, int maxParticipants, int currentParticipants, bool hasButtonToExternalSite, Translation externalSiteButtonText, Translation externalSiteButtonLink)
        {
            Latitude = latitude;
            Longitude = longitude;
            OrganisationID = organisationID;
            NameTranslation = nameTranslation;
            MarkerIconName = markerIconName;
            DescriptionTranslation = descriptionTranslation;
            // The null-conditional operator skips the conversion for a null TimeSpan, so
            // StartingTimeUtc stays null in that case.
            StartingTimeUtc = startingTimeUtc?.ToDateTime();
            // ToUniversalTime treats a Local or Unspecified Kind as local time. For example,
            // midnight on a server at UTC+2 becomes 22:00 on the previous day. A value already of
            // Kind Utc is kept as it is.
            Date = date.ToUniversalTime();
            EndingTimeUtc = endingTime?.ToDateTime();

            IsVisible = isVisible;
            CreationDateUtc = DateTime.UtcNow;
            // Reads the clock a second time, so LastUpdateUtc may differ from CreationDateUtc by a
            // few ticks.
            LastUpdateUtc = DateTime.UtcNow;

            RepeatsDaily = repeatsDaily;
            RepeatsWeekly = repeatsWeekly;
            AllowOnlineEnroll = allowOnlineEnroll;
            MaxParticipants = maxParticipants;
            CurrentParticipants = currentParticipants;
            PictureKey = pictureKey;
            HasButtonToExternalSite = hasButtonToExternalSite;
            ExternalSiteButtonText = externalSiteButtonText;
            ExternalSiteButtonLink = externalSiteButtonLink;
        }
    }
}
