/*
 * Full and short organisation shapes filled by AutoMapper. The full shape gets its picture URLs
 * from storage keys and takes its Evtara flag from the entity's custom map flag. The short shape
 * copies only its id, name and demo flag, by matching names.
 */
using AutoMapper;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.Mappings
{
    public class PlainOrganisation
    {
        public int OrganisationID { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string CultureString { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime LastUpdateUtc { get; set; }
        /// <summary>
        /// Built from PictureKey with no empty check.
        /// </summary>
        public string PictureUrl { get; set; }
        public bool IsDemo { get; set; }
        public bool SentUpgradeRequest { get; set; }
        public string CampingStreet { get; set; }
        public string CampingPostalCode { get; set; }
        public string CampingCity { get; set; }
        public string EmailInvoice { get; set; }
        public string EmailContact { get; set; }
        public string PhoneNumber { get; set; }
        public int NumberOfLots { get; set; }
        public PlainDbCoords CentreCoords { get; set; }
        /// <summary>
        /// Nothing here checks that the zoom values are ordered or in range.
        /// </summary>
        public int MinimumZoom { get; set; }
        public int MaximumZoom { get; set; }
        public int DefaultZoom { get; set; }
        /// <summary>
        /// This corner and the bottom-left corner below set the bounds of the map image.
        /// </summary>
        public PlainDbCoords MapImageTopRightCoords { get; set; }
        public PlainDbCoords MapImageBottomLeftCoords { get; set; }
        /// <summary>
        /// Empty when the organisation has no map image key.
        /// </summary>
        public string MapImageUrl { get; set; }
        /// <summary>
        /// Holds UseCustomMapInsteadOfEvtara copied as it is, so its meaning follows that source
        /// flag.
        /// </summary>
        public bool EvtaraEnabled { get; set; }
        public bool MapRotationEnabled { get; set; }
        public PlainOrganisation() { }      
    }
    
    public class PlainShortOrganisation
    {
        public int OrganisationID { get; set; }
        public string Name { get; set; }
        public bool IsDemo { get; set; }
        public PlainShortOrganisation() { }     
    }
}
