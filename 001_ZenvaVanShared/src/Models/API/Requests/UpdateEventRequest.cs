/*
 * Carries the edited fields of an existing event: its ID, coordinates, names and descriptions in
 * five languages, a date with optional UTC start and end times, visibility, repetition, enrolment
 * limits, marker and an external-site button. The setters of RepeatsDaily and RepeatsWeekly keep
 * the two flags from being true at the same time. NullableDate presents Date as a nullable value
 * and ignores null writes.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class UpdateEventRequest
{
	public int EventID { get; set; }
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
	public TimeSpan? StartTimeUtc { get; set; }
	public DateTime Date { get; set; }
	public TimeSpan? EndTimeUtc { get; set; }
	public bool IsVisible { get; set; }

	/// <summary>
	/// Backing field for RepeatsDaily, so the setter can also reset RepeatsWeekly.
	/// </summary>
	private bool repeatsDaily;
	public bool RepeatsDaily
	{
		get => repeatsDaily;
		set
		{
			repeatsDaily = value;
			// Only setting true clears the other flag; setting false leaves weekly untouched. For
			// example, with weekly true, setting daily true sets weekly to false, and that inner
			// set passes false, so it does not loop back.
			if (value && RepeatsWeekly)
			{
				RepeatsWeekly = false;
			}
		}
	}

	private bool repeatsWeekly;
	public bool RepeatsWeekly
	{
		get => repeatsWeekly;
		set
		{
			repeatsWeekly = value;
			// Mirrors the daily setter. With daily true, setting weekly true sets daily to false,
			// and writing false here changes nothing else.
			if (value && RepeatsDaily)
			{
				RepeatsDaily = false;
			}
		}
	}

	public bool AllowOnlineEnroll { get; set; }
	/// <summary>
	/// The participant counts are stored as given, with no check that CurrentParticipants stays at
	/// or below MaxParticipants.
	/// </summary>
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

	/// <summary>
	/// The getter always wraps Date, so it never returns null. A null write is ignored and Date
	/// keeps its earlier value; a set value overwrites Date.
	/// </summary>
	public DateTime? NullableDate
	{
		get => Date;
		set
		{
			if (value.HasValue)
			{
				Date = value.Value;
			}
		}
	}

	/// <summary>
	/// Copies each argument into the matching property; endingTime fills EndTimeUtc. RepeatsDaily
	/// is assigned before RepeatsWeekly, so if both arguments are true, weekly wins and daily ends
	/// up false.
	/// </summary>
	public UpdateEventRequest(
		int eventID,
		decimal latitude,
		decimal longitude,
		string nameNL,
		string nameGB,
		string nameDE,
		string nameFR,
		string nameES,
		string descriptionNL,
		string descriptionGB,
		string descriptionDE,
		string descriptionFR,
		string descriptionES,
		TimeSpan? startingTimeUtc,
		DateTime date,
		TimeSpan? endingTime,
		bool isVisible,
		bool repeatsDaily,
		bool repeatsWeekly,
		bool allowOnlineEnroll,
		int maxParticipants,
		int currentParticipants,
		string markerIconName,
		bool hasButtonToExternalSite,
		string externalSiteButtonTextNL,
		string externalSiteButtonTextGB,
		string externalSiteButtonTextDE,
		string externalSiteButtonTextFR,
		string externalSiteButtonTextES,
		string externalSiteButtonLinkNL,
		string externalSiteButtonLinkGB,
		string externalSiteButtonLinkDE,
		string externalSiteButtonLinkFR,
		string externalSiteButtonLinkES
		)
	{
		EventID = eventID;
		Latitude = latitude;
		Longitude = longitude;
		NameNL = nameNL;
		NameGB = nameGB;
		NameDE = nameDE;
		NameFR = nameFR;
		NameES = nameES;
		DescriptionNL = descriptionNL;
		DescriptionGB = descriptionGB;
		DescriptionDE = descriptionDE;
		DescriptionFR = descriptionFR;
		DescriptionES = descriptionES;
		StartTimeUtc = startingTimeUtc;
		Date = date;
		EndTimeUtc = endingTime;
		IsVisible = isVisible;
		RepeatsDaily = repeatsDaily;
		RepeatsWeekly = repeatsWeekly;
		AllowOnlineEnroll = allowOnlineEnroll;
		MaxParticipants = maxParticipants;
		CurrentParticipants = currentParticipants;
		MarkerIconName = markerIconName;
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
	/// Leaves both repeat flags false, Date at DateTime's default and the strings null.
	/// </summary>
	public UpdateEventRequest() { }
}
