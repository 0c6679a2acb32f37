/*
 * Carries the details sent with an upgrade request: the organisation ID, the camping's name and
 * address, phone and two email addresses, and lot counts split into annual, camping and rental. No
 * total is stored. The empty constructor leaves the strings null and the counts 0.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class UpgradeRequest
    {
    public int OrganisationID { get; set; }
    public string CampingName { get; set; }
    public string CampingCity { get; set; }
    public string CampingPostalCode { get; set; }
    public string CampingStreet { get; set; }
    public string PhoneNumber { get; set; }
    public string EmailContact { get; set; }
    public string EmailInvoice { get; set; }
    public int NumberOfLotsAnnual { get; set; }
    public int NumberOfLotsCamping { get; set; }
    public int NumberOfLotsRental { get; set; }

    public UpgradeRequest()
    {
        
    }

    /// <summary>
    /// The parameter order runs city, postal code, street, then phone and emails, so positional
    /// callers must follow it; each value is copied without checks.
    /// </summary>
    public UpgradeRequest(int organisationID, string campingName, string campingCity, string campingPostalCode, string campingStreet, string phoneNumber, string emailContact, 
        string emailInvoice, int numberOfLotsAnnual, int numberOfLotsCamping, int numberOfLotsRental)
    {
        OrganisationID = organisationID;
        CampingName = campingName;
        CampingCity = campingCity;
        CampingPostalCode = campingPostalCode;
        CampingStreet = campingStreet;
        PhoneNumber = phoneNumber;
        EmailContact = emailContact;
        EmailInvoice = emailInvoice;
        NumberOfLotsAnnual = numberOfLotsAnnual;
        NumberOfLotsCamping = numberOfLotsCamping;
        NumberOfLotsRental = numberOfLotsRental;
    }
}
