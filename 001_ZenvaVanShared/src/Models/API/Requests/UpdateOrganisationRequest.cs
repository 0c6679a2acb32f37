/*
 * Carries an organisation's editable settings: name, demo and upgrade-request flags, culture,
 * address and contact details, lot count, map centre and zoom range, the corners of a map image,
 * and map display options. The full constructor copies most values directly. It takes no
 * parameters for the image corners, so those stay 0 unless set afterwards.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class UpdateOrganisationRequest
{
	public int OrganisationID { get; set; }
	public string Name { get; set; }
	public bool IsDemo { get; set; }
	public bool SentUpgradeRequest { get; set; }
	public string CultureString { get; set; }
	public string CampingStreet { get; set; }
	public string CampingPostalCode { get; set; }
	public string CampingCity { get; set; }
	public string EmailInvoice { get; set; }
	public string EmailContact { get; set; }
	public string PhoneNumber { get; set; }
	public int NumberOfLots { get; set; }
	public decimal CentreLatitude { get; set; }
	public decimal CentreLongitude { get; set; }
	/// <summary>
	/// The three zoom levels are stored as given, with no check that DefaultZoom lies between
	/// MinimumZoom and MaximumZoom.
	/// </summary>
	public int MinimumZoom { get; set; }
	public int MaximumZoom { get; set; }
	public int DefaultZoom { get; set; }
	/// <summary>
	/// None of the four corner coordinates is a constructor parameter, so they stay 0 after either
	/// constructor until they are assigned.
	/// </summary>
	public decimal MapImageBottomLeftLatitude { get; set; }
	public decimal MapImageBottomLeftLongitude { get; set; }
	public decimal MapImageTopRightLatitude { get; set; }
	public decimal MapImageTopRightLongitude { get; set; }
	public bool UseCustomMapInsteadOfEvtara { get; set; }
	public bool MapRotationEnabled { get; set; }

	public UpdateOrganisationRequest() { }
	/// <summary>
	/// Parameter order differs from property order: sentUpgradeRequest comes before cultureString,
	/// yet cultureString is assigned first. Positional callers must follow this signature.
	/// </summary>
	public UpdateOrganisationRequest(int organisationID, string name, bool isDemo, bool sentUpgradeRequest, string cultureString, string campingStreet, string campingPostalCode, string campingCity, 
		string emailInvoice, string emailContact, string phoneNumber, int numberOfLots, decimal centreLatitude, decimal centreLongitude, int minimumZoom, int maximumZoom, int defaultZoom, bool useCustomMapInsteadOfEvtara, bool mapRotationEnabled)
	{
		OrganisationID = organisationID;
		Name = name;
		IsDemo = isDemo;
		CultureString = cultureString;
		SentUpgradeRequest = sentUpgradeRequest;
		CampingStreet = campingStreet;
		CampingPostalCode = campingPostalCode;
		CampingCity = campingCity;
		EmailInvoice = emailInvoice;
		EmailContact = emailContact;
		PhoneNumber = phoneNumber;
		NumberOfLots = numberOfLots;
		CentreLatitude = centreLatitude;
		CentreLongitude = centreLongitude;
		MinimumZoom = minimumZoom;
		MaximumZoom = maximumZoom;
		DefaultZoom = defaultZoom;
		UseCustomMapInsteadOfEvtara = useCustomMapInsteadOfEvtara;
		MapRotationEnabled = mapRotationEnabled;
	}
}
