/*
 * Carries the data for a new map hotspot: decimal coordinates, names and descriptions in five
 * languages, an optional group, weekly opening hours, visibility and marker settings, and an
 * optional external-site button with per-language text and link. Opening hours can be held two
 * ways, as an OpeningTimes object and as flat per-day start, end and closed fields. The
 * parameterised constructor fills only the flat fields and leaves OpeningTimes null. The
 * parameterless constructor leaves every property at its default, so strings are null, numbers are
 * 0 and FileKeyID is 0 rather than 1.
 */
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.API.Requests;

public class CreateHotspotRequest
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
	/// Becomes 1 when the full constructor is called without a fileKeyID argument, but stays 0 when
	/// the empty constructor is used.
	/// </summary>
	public int FileKeyID { get; set; }
	/// <summary>
	/// Nullable, so a hotspot can be created with no group ID at all; the value is copied through
	/// without any check.
	/// </summary>
	public int? HotspotGroupID { get; set; }
	/// <summary>
	/// Set independently of the per-day fields below; nothing here clears or ignores the times when
	/// this is false.
	/// </summary>
	public bool HasOpeningTimes { get; set; }
	/// <summary>
	/// Neither constructor assigns this, so it stays null unless a caller sets it; the constructor
	/// stores hours only in the flat per-day fields.
	/// </summary>
	public OpeningTimes OpeningTimes { get; set; }

	/// <summary>
	/// Each day has a nullable start, a nullable end and a closed flag. The values are stored
	/// exactly as passed, with no UTC conversion and no check that start comes before end.
	/// </summary>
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
	/// <summary>
	/// The button text and link fields are stored whatever the value of this flag, so they may hold
	/// values even when no button is shown.
	/// </summary>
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

	public CreateHotspotRequest() { }

	/// <summary>
	/// Copies each argument into the matching property. The parameter order differs from the
	/// property order: hotspotGroupID comes after markerIconName, and fileKeyID is last and
	/// optional, so positional callers must follow this signature.
	/// </summary>
	public CreateHotspotRequest(decimal latitude, decimal longitude, string nameNL, string nameGB, string nameDE, string nameFR, string nameES,
		string descriptionNL, string descriptionGB, string descriptionDE, string descriptionFR, string descriptionES,
		bool hasOpeningTimes, TimeSpan? monStartTimeUtc, TimeSpan? monEndTimeUtc, bool isClosedMon,
		TimeSpan? tueStartTimeUtc, TimeSpan? tueEndTimeUtc, bool isClosedTue,
		TimeSpan? wedStartTimeUtc, TimeSpan? wedEndTimeUtc, bool isClosedWed,
		TimeSpan? thuStartTimeUtc, TimeSpan? thuEndTimeUtc, bool isClosedThu,
		TimeSpan? friStartTimeUtc, TimeSpan? friEndTimeUtc, bool isClosedFri,
		TimeSpan? satStartTimeUtc, TimeSpan? satEndTimeUtc, bool isClosedSat,
		TimeSpan? sunStartTimeUtc, TimeSpan? sunEndTimeUtc, bool isClosedSun,
		bool isVisible, bool defaultVisible, string markerIconName, int? hotspotGroupID,
		bool hasButtonToExternalSite,
		string externalSiteButtonTextNL, string externalSiteButtonTextGB, string externalSiteButtonTextDE, string externalSiteButtonTextFR, string externalSiteButtonTextES,
		string externalSiteButtonLinkNL, string externalSiteButtonLinkGB, string externalSiteButtonLinkDE, string externalSiteButtonLinkFR, string externalSiteButtonLinkES,
		int fileKeyID = 1
		)
	{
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

		MonStartTimeUtc = monStartTimeUtc;
		MonEndTimeUtc = monEndTimeUtc;
		IsClosedMon = isClosedMon;
		TueStartTimeUtc = tueStartTimeUtc;
		TueEndTimeUtc = tueEndTimeUtc;
		IsClosedTue = isClosedTue;
		WedStartTimeUtc = wedStartTimeUtc;
		WedEndTimeUtc = wedEndTimeUtc;
		IsClosedWed = isClosedWed;
		ThuStartTimeUtc = thuStartTimeUtc;
		ThuEndTimeUtc = thuEndTimeUtc;
		IsClosedThu = isClosedThu;
		FriStartTimeUtc = friStartTimeUtc;
		FriEndTimeUtc = friEndTimeUtc;
		IsClosedFri = isClosedFri;
		SatStartTimeUtc = satStartTimeUtc;
		SatEndTimeUtc = satEndTimeUtc;
		IsClosedSat = isClosedSat;
		SunStartTimeUtc = sunStartTimeUtc;
		SunEndTimeUtc = sunEndTimeUtc;
		IsClosedSun = isClosedSun;

		IsVisible = isVisible;
		DefaultVisible = defaultVisible;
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
}
