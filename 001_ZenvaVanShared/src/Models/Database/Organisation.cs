/*
 * Central database entity for a customer organisation: identity and contact details, demo and
 * upgrade flags, map settings, and the hotspots, map locations, roads, exception zones and users
 * linked to it. SetBoundaryCoords accepts exactly four corner coordinates, sorts them into
 * top-left, top-right, bottom-left and bottom-right, and stores them with the four Zoom16 bounds.
 * The parameterless constructor prepares empty hotspot, map location and boundary lists; the value
 * constructors prepare only the boundary list and take their zoom limits, centre point and map
 * options from their arguments.
 */
using ZenvaVan.Shared.Models.Mappings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class Organisation
    {
        public int OrganisationID { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public DateTime CreationDateUtc { get; set; }

        public bool IsDemo { get; set; }

        public bool SentUpgradeRequest { get; set; }

        public DateTime LastUpdateUtc { get; set; }

        public bool SoftDeleted { get; set; }

        public string CultureString { get; set; }

        public string CampingStreet { get; set; }
        public string CampingPostalCode { get; set; }
        public string CampingCity { get; set; }

        public string EmailInvoice { get; set; }
        public string EmailContact { get; set; }
        public string PhoneNumber { get; set; }
        public int NumberOfLots { get; set; } = 0;

        public DbCoords CentreCoords { get; set; }

        public DbCoords? MapImageTopRightCoords { get; set; }
        public DbCoords? MapImageBottomLeftCoords { get; set; }

        public string? MapImagePictureKey { get; set; }

        #region Map Navigator

        public virtual ICollection<Hotspot> Hotspots { get; set; }

        public string PictureKey { get; set; }

        public virtual ICollection<MapLocation> MapLocations { get; set; }

        public virtual ICollection<CountryRoad> CountryRoads { get; set; }

        public virtual ICollection<ExceptionZone> ExceptionZones { get; set; }

        public List<DbCoords> LeafletBoundaryCoords { get; set; }

        public int Zoom16MinX { get; set; }

        public int Zoom16MinY { get; set; }


        public int Zoom16MaxX { get; set; }

        public int Zoom16MaxY { get; set; }

        /// <summary>
        /// The parameterless constructor keeps these defaults, and the value constructors overwrite
        /// all three with their arguments.
        /// </summary>
        public int MinimumZoom { get; set; } = ApiSharedConstants.DEFAULT_MIN_ZOOM_NEW_ORG;
        public int MaximumZoom { get; set; } = ApiSharedConstants.DEFAULT_MAX_ZOOM_NEW_ORG;
        public int DefaultZoom { get; set; } = ApiSharedConstants.DEFAULT_ZOOM_NEW_ORG;

        public bool ForceEvtaraReRender { get; set; }
        public bool ForceGraytileReRender { get; set; }

        public bool ForceRoutingRecalculation { get; set; }

        public bool MapRotationEnabled { get; set; } = false;

        #endregion

        public virtual ICollection<ApplicationUser> ApplicationUsers { get; set; }

        public virtual ICollection<ApplicationUser> CurrentUsers { get; set; }

        public bool UseCustomMapInsteadOfEvtara { get; set; }

        #region Methods

        /// <summary>
        /// Returns false and changes nothing when coords is null or does not hold exactly four
        /// items; otherwise it replaces the boundary and the Zoom16 bounds and returns true. coords
        /// is enumerated several times, so a lazily built sequence must yield the same items each
        /// time.
        /// </summary>
        public bool SetBoundaryCoords(IEnumerable<DbCoords> coords, int zoom16MinX, int zoom16MaxX, int zoom16MinY, int zoom16MaxY)
        {
            // Null is caught here before Count() would throw; an empty sequence would also fail
            // the four-item check below.
            if (coords == null || coords.Any() == false)
            {
                return false;
            }

            if (coords.Count() != 4)
            {
                return false;
            }

            // The list is cleared only after validation, so a rejected call keeps the previous
            // boundary.
            LeafletBoundaryCoords.Clear();

            // Lowest longitude first; ties go to the highest latitude.
            DbCoords topLeft = coords.OrderBy(c => c.Longitude).ThenByDescending(c => c.Latitude).First();
            // Lowest longitude, with ties going to the lowest latitude. For corners (52.1, 4.0),
            // (52.0, 4.0), (52.1, 4.2) and (52.0, 4.2) as latitude and longitude, this gives
            // top-left (52.1, 4.0), bottom-left (52.0, 4.0), top-right (52.1, 4.2) and
            // bottom-right (52.0, 4.2).
            DbCoords bottomLeft = coords.OrderBy(c => c.Longitude).ThenBy(c => c.Latitude).First();
            // The last item of that order, which has the highest longitude and, among ties,
            // the highest latitude.
            DbCoords topRight = coords.OrderBy(c => c.Longitude).ThenBy(c => c.Latitude).Last();
            // Highest longitude, with ties going to the lowest latitude. Latitude only breaks
            // ties, so with four different longitudes both left picks are the lowest-longitude
            // point and both right picks the highest-longitude point.
            DbCoords bottomRight = coords.OrderBy(c => c.Longitude).ThenByDescending(c => c.Latitude).Last();

            // Stored as top-left, top-right, bottom-left, bottom-right, which differs from the
            // order in which they were computed.
            LeafletBoundaryCoords.Add(topLeft);
            LeafletBoundaryCoords.Add(topRight);
            LeafletBoundaryCoords.Add(bottomLeft);
            LeafletBoundaryCoords.Add(bottomRight);

            // The signature takes the X minimum and maximum before the Y ones, unlike the property
            // declaration order, so callers must pass them that way.
            Zoom16MinX = zoom16MinX;
            Zoom16MaxX = zoom16MaxX;
            Zoom16MinY = zoom16MinY;
            Zoom16MaxY = zoom16MaxY;

            return true;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// CountryRoads, ExceptionZones and both user collections stay null, and LastUpdateUtc
        /// keeps the default DateTime.
        /// </summary>
        public Organisation()
        {
            Name = string.Empty;
            Identifier = string.Empty;
            CreationDateUtc = DateTime.UtcNow;
            PictureKey = string.Empty;
            Hotspots = new List<Hotspot>();
            MapLocations = new List<MapLocation>();
            LeafletBoundaryCoords = new List<DbCoords>();
        }

        /// <summary>
        /// Both timestamps get the current UTC time; only LeafletBoundaryCoords among the
        /// collections is created. centreCoords is copied into a new DbCoords, latitude then
        /// longitude.
        /// </summary>
        public Organisation(string name, string identifier, string pictureKey, bool isDemo, bool sentUpgradeRequest, string cultureString, string campingStreet, string campingPostcalCode, string campingCity, string emailInvoice, string emailContact, string phoneNumber, int numberOfLots, int minimumZoom, int maximumZoom, int defaultZoom, PlainDbCoords centreCoords, bool useCustomMapInsteadOfEvtara, bool mapRotationEnabled)
        {
            Name = name;
            Identifier = identifier;
            CreationDateUtc = DateTime.UtcNow;
            LastUpdateUtc = DateTime.UtcNow;
            PictureKey = pictureKey;
            LeafletBoundaryCoords = new List<DbCoords>();
            IsDemo = isDemo;
            SentUpgradeRequest = sentUpgradeRequest;
            CultureString = cultureString;
            CampingStreet = campingStreet;
            CampingPostalCode = campingPostcalCode;
            CampingCity = campingCity;
            EmailInvoice = emailInvoice;
            EmailContact = emailContact;
            PhoneNumber = phoneNumber;
            NumberOfLots = numberOfLots;
            MinimumZoom = minimumZoom;
            MaximumZoom = maximumZoom;
            DefaultZoom = defaultZoom;
            CentreCoords = new DbCoords(centreCoords.Latitude, centreCoords.Longitude);
            UseCustomMapInsteadOfEvtara = useCustomMapInsteadOfEvtara;
            MapRotationEnabled = mapRotationEnabled;
        }

        /// <summary>
        /// Takes isDemo and sentUpgradeRequest before pictureKey, unlike the constructor it chains
        /// to. After that one finishes, its empty boundary list is replaced by the given list
        /// object itself, so a null argument leaves the property null.
        /// </summary>
        public Organisation(string name, string identifier, bool isDemo, bool sentUpgradeRequest, string pictureKey, string cultureString, List<DbCoords> boundaryCoords, string campingStreet, string campingPostcalCode, string campingCity, string emailInvoice, string emailContact, string phoneNumber, int numberOfLots, int minimumZoom, int maximumZoom, int defaultZoom, PlainDbCoords centreCoords, bool useCustomMapInsteadOfEvtara, bool mapRotationEnabled) : this(name, identifier, pictureKey, isDemo, sentUpgradeRequest, cultureString, campingStreet, campingPostcalCode, campingCity, emailInvoice, emailContact, phoneNumber, numberOfLots, minimumZoom, maximumZoom, defaultZoom, centreCoords, useCustomMapInsteadOfEvtara, mapRotationEnabled)
        {
            LeafletBoundaryCoords = boundaryCoords;
        }
        #endregion
    }
}
