/*
 * Carries the edited fields of an existing hotspot. It has the same shape as the create request,
 * plus HotspotID. Unlike that request, the full constructor takes an OpeningTimes object, flattens
 * it into per-day start, end and closed fields, and then builds a new OpeningTimes from those
 * fields, so after construction both forms come from the same values. The parameterless
 * constructor sets nothing, which leaves OpeningTimes null and every per-day field null or false.
 */
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.API.Requests;

public class UpdateHotspotRequest
{
	public int HotspotID { get; set; }
	public int? HotspotGroupID { get; set; }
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
	/// There is no default here, unlike the create request, so the caller must always pass the file
	/// key.
	/// </summary>
	public int FileKeyID { get; set; }
	/// <summary>
	/// Copied separately; the per-day hours are filled from openingTimes even when this is false.
	/// </summary>
	public bool HasOpeningTimes { get; set; }
	/// <summary>
	/// After the full constructor runs, this holds a newly built instance, not the object that was
	/// passed in.
	/// </summary>
	public OpeningTimes OpeningTimes { get; set; }

	public TimeSpan? MonStartTimeUtc { get; set; }
	public TimeSpan? MonEndTimeUtc { get; set; }
	public bool IsClosedMon { get; set; }

	public TimeSpan? TueStartTimeUtc { get; set; }
	public TimeSpan? TueEndTimeUtc { get; set; }
	public bool IsClosedTue { get; set; }

	public TimeSpan? WedStartTimeUtc { get; set; }
	public TimeSpan? WedEndTimeUtc { get; set; }
	public bool IsClosedWed { get; set; }

	public TimeSpan? ThuStartTimeUtc { get; set; }
	public TimeSpan? ThuEndTimeUtc { get; set; }
	public bool IsClosedThu { get; set; }

	public TimeSpan? FriStartTimeUtc { get; set; }
	public TimeSpan? FriEndTimeUtc { get; set; }
	public bool IsClosedFri { get; set; }

	public TimeSpan? SatStartTimeUtc { get; set; }
	public TimeSpan? SatEndTimeUtc { get; set; }
	public bool IsClosedSat { get; set; }

	public TimeSpan? SunStartTimeUtc { get; set; }
	public TimeSpan? SunEndTimeUtc { get; set; }
	public bool IsClosedSun { get; set; }

	public bool IsVisible { get; set; }
	public bool DefaultVisible { get; set; }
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
	/// openingTimes must not be null, because the constructor reads its day members directly. The
	/// days are read in order, Monday to Sunday, and each day's AlwaysClosed value goes into the
	/// matching IsClosed field.
	/// </summary>
	public UpdateHotspotRequest(int hotspotID, int? hotspotGroupID, decimal latitude, decimal longitude, string nameNL, string nameGB, string nameDE, string nameFR, string nameES,
		string descriptionNL, string descriptionGB, string descriptionDE, string descriptionFR, string descriptionES,
		int fileKeyID, bool hasOpeningTimes, OpeningTimes openingTimes, bool isVisible, bool defaultVisible, string markerIconName,
		bool hasButtonToExternalSite,
		string externalSiteButtonTextNL, string externalSiteButtonTextGB, string externalSiteButtonTextDE, string externalSiteButtonTextFR, string externalSiteButtonTextES,
		string externalSiteButtonLinkNL, string externalSiteButtonLinkGB, string externalSiteButtonLinkDE, string externalSiteButtonLinkFR, string externalSiteButtonLinkES)
	{
		HotspotID = hotspotID;
		HotspotGroupID = hotspotGroupID;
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
		FileKeyID = fileKeyID;
		HasOpeningTimes = hasOpeningTimes;
		MonStartTimeUtc = openingTimes.Monday.StartTimeUtc;
		MonEndTimeUtc = openingTimes.Monday.EndTimeUtc;
		IsClosedMon = openingTimes.Monday.AlwaysClosed;
		TueStartTimeUtc = openingTimes.Tuesday.StartTimeUtc;
		TueEndTimeUtc = openingTimes.Tuesday.EndTimeUtc;
		IsClosedTue = openingTimes.Tuesday.AlwaysClosed;
		WedStartTimeUtc = openingTimes.Wednesday.StartTimeUtc;
		WedEndTimeUtc = openingTimes.Wednesday.EndTimeUtc;
		IsClosedWed = openingTimes.Wednesday.AlwaysClosed;
		ThuStartTimeUtc = openingTimes.Thursday.StartTimeUtc;
		ThuEndTimeUtc = openingTimes.Thursday.EndTimeUtc;
		IsClosedThu = openingTimes.Thursday.AlwaysClosed;
		FriStartTimeUtc = openingTimes.Friday.StartTimeUtc;
		FriEndTimeUtc = openingTimes.Friday.EndTimeUtc;
		IsClosedFri = openingTimes.Friday.AlwaysClosed;
		SatStartTimeUtc = openingTimes.Saturday.StartTimeUtc;
		SatEndTimeUtc = openingTimes.Saturday.EndTimeUtc;
		IsClosedSat = openingTimes.Saturday.AlwaysClosed;
		SunStartTimeUtc = openingTimes.Sunday.StartTimeUtc;
		SunEndTimeUtc = openingTimes.Sunday.EndTimeUtc;
		IsClosedSun = openingTimes.Sunday.AlwaysClosed;

		IsVisible = isVisible;
		DefaultVisible = defaultVisible;
		MarkerIconName = markerIconName;
		// Must run after the per-day assignments above, or it would read null times and false
		// flags. For example, Monday 08:00–17:00 and not closed gives MonStartTimeUtc 08:00,
		// MonEndTimeUtc 17:00 and IsClosedMon false, which become new OpeningTime(08:00, 17:00,
		// false).
		OpeningTimes = new OpeningTimes(
			new OpeningTime(MonStartTimeUtc, MonEndTimeUtc, IsClosedMon),
			new OpeningTime(TueStartTimeUtc, TueEndTimeUtc, IsClosedTue),
			new OpeningTime(WedStartTimeUtc, WedEndTimeUtc, IsClosedWed),
			new OpeningTime(ThuStartTimeUtc, ThuEndTimeUtc, IsClosedThu),
			new OpeningTime(FriStartTimeUtc, FriEndTimeUtc, IsClosedFri),
			new OpeningTime(SatStartTimeUtc, SatEndTimeUtc, IsClosedSat),
			new OpeningTime(SunStartTimeUtc, SunEndTimeUtc, IsClosedSun));

		// The button text and link fields are stored whatever the value of
		// HasButtonToExternalSite.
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
	/// Sets nothing, so OpeningTimes stays null unless a caller assigns it along with the flat
	/// fields.
	/// </summary>
	public UpdateHotspotRequest() { }
}
