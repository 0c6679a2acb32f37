/*
 * Describes an event to be created at a map coordinate, with names, descriptions and
 * external-button texts and links in five language variants. The two repeat flags exclude each
 * other: setting one to true clears the other through its setter, while setting either to false
 * changes nothing else. The coordinate-and-button constructor fills the remaining scheduling and
 * participation fields with defaults taken from the current UTC time. NullableDate exposes Date as
 * a nullable value and ignores null writes.
 */
namespace ZenvaVan.Shared.Models.API.Requests
{
    public class CreateEventRequest
    {
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }

        public string NameNL { get; set; }
        public string NameGB { get; set; }
        public string NameDE { get; set; }
        public string NameFR { get; set; }
        public string NameES { get; set; }

        public string DescriptionNL { get; set; }
        public string DescriptionGB { get; set; }
        public string DescriptionDE { get; set; }
        public string DescriptionFR { get; set; }
        public string DescriptionES { get; set; }

        /// <summary>
        /// Nullable, and holds only the time of day in UTC; the calendar day is kept separately in
        /// Date.
        /// </summary>
        public TimeSpan? StartTimeUtc { get; set; }
        public DateTime Date { get; set; }

        public TimeSpan? EndTimeUtc { get; set; }

        public bool IsVisible { get; set; }
        private bool repeatsDaily;
        /// <summary>
        /// Assigning true clears RepeatsWeekly through its setter, which receives false and so does
        /// not touch RepeatsDaily in turn; the two setters never loop.
        /// </summary>
        public bool RepeatsDaily
        {
            get => repeatsDaily; set
            {
                repeatsDaily = value;
                if (value)
                {
                    if (RepeatsWeekly)
                    {
                        RepeatsWeekly = false;
                    }
                }
            }
        }

        private bool repeatsWeekly;
        /// <summary>
        /// Mirror of RepeatsDaily: the last flag set to true wins, so setting daily and then weekly
        /// leaves only weekly true.
        /// </summary>
        public bool RepeatsWeekly
        {
            get => repeatsWeekly; set
            {
                repeatsWeekly = value;
                if (value)
                {
                    if (RepeatsDaily)
                    {
                        RepeatsDaily = false;
                    }
                }
            }
        }

        public bool AllowOnlineEnroll { get; set; }

        public int MaxParticipants { get; set; }
        public int CurrentParticipants { get; set; }

        public string MarkerIconName { get; set; }

        public bool HasButtonToExternalSite { get; set; }
        public string ExternalSiteButtonTextNL { get; set; }
        public string ExternalSiteButtonTextGB { get; set; }
        public string ExternalSiteButtonTextDE { get; set; }
        public string ExternalSiteButtonTextFR { get; set; }
        public string ExternalSiteButtonTextES { get; set; }


        public string ExternalSiteButtonLinkNL { get; set; }
        public string ExternalSiteButtonLinkGB { get; set; }
        public string ExternalSiteButtonLinkDE { get; set; }
        public string ExternalSiteButtonLinkFR { get; set; }
        public string ExternalSiteButtonLinkES { get; set; }

        public CreateEventRequest()
        {
        }


        /// <summary>
        /// Names and descriptions are not set here and stay null; the event starts hidden, with no
        /// online enrolment and no participants, and runs from now for one hour.
        /// </summary>
        public CreateEventRequest(decimal latitude, decimal longitude, bool hasButtonToExternalSite, string externalSiteButtonTextNL, string externalSiteButtonTextGB, string externalSiteButtonTextDE, string externalSiteButtonTextFR, string externalSiteButtonTextES, string externalSiteButtonLinkNL, string externalSiteButtonLinkGB, string externalSiteButtonLinkDE, string externalSiteButtonLinkFR, string externalSiteButtonLinkES)
        {
            Latitude = latitude;
            Longitude = longitude;
            IsVisible = false;
            StartTimeUtc = DateTime.UtcNow.TimeOfDay;
            Date = DateTime.UtcNow;
            // TimeOfDay drops the day that AddHours may roll into: at 23:30 UTC the start is 23:30
            // and the end 00:30.
            EndTimeUtc = DateTime.UtcNow.AddHours(1).TimeOfDay;
            RepeatsDaily = false;
            RepeatsWeekly = false;
            AllowOnlineEnroll = false;
            MaxParticipants = 0;
            CurrentParticipants = 0;
            HasButtonToExternalSite = hasButtonToExternalSite;
            ExternalSiteButtonTextNL = externalSiteButtonTextNL;
            ExternalSiteButtonTextGB = externalSiteButtonTextGB;
            ExternalSiteButtonTextDE = externalSiteButtonTextDE;
            ExternalSiteButtonTextFR = externalSiteButtonTextFR;
            ExternalSiteButtonTextES = externalSiteButtonTextES;
            ExternalSiteButtonLinkNL = externalSiteButtonLinkNL;
            ExternalSiteButtonLinkGB = externalSiteButtonLinkGB;
            ExternalSiteButtonLinkDE = externalSiteButtonLinkDE;
            ExternalSiteButtonLinkFR = externalSiteButtonLinkFR;
            ExternalSiteButtonLinkES = externalSiteButtonLinkES;
        }


        /// <summary>
        /// Reads Date as a nullable value; writing null is ignored and leaves Date unchanged.
        /// </summary>
        public DateTime? NullableDate
        {
            get => Date;
            set
            {
                if (value != null)
                {
                    Date = value.Value;
                }
            }
        }
    }
}
