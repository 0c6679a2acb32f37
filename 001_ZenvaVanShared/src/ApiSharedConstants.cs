/*
 * Holds values shared across the program: names for configuration entries, headers and claims,
 * zoom limits, fixed service URLs and culture defaults. Most members are constants, but
 * TypeOfInstance, TypeOfApplication, the translation strings, the notification flag and the
 * culture fields are process-wide statics that any caller can reassign. DetermineTypeOfInstance
 * classifies a dashboard URL. GetHardcodedUnauthorizedUrl reads TypeOfApplication, so its result
 * depends on that field being assigned first.
 */
using ZalneVio.Shared.Models.Enums;
using System.Globalization;

namespace ZenvaVan.Shared
{
    public static class ApiSharedConstants
    {
        public const string FLAG_USE_HEADING_INSTEAD_OF_DRIVING_DIRECTION = "UseHeading";
        public const string FLAG_MAP_ROTATION_DISABLED = "MapRotationDisabled";

        /// <summary>
        /// These are mutable statics, not constants. Nothing in this class assigns them, so each
        /// holds its enum's zero value until a caller sets it.
        /// </summary>
        public static TypeOfInstance TypeOfInstance;
        public static TypeOfApplication TypeOfApplication;

        public const string DASHBOARD_URL_NAME = "dashboard_url";
        public const string API_URL_NAME = "api_url";
        public const string FLUX_BASE_PATH_NAME = "flux_base_path";
        public const string FLUX_GRAYTILES_BASE_PATH_NAME = "flux_graytiles_base_path";
        public const string FLUX_CUSTOMMAPS_BASE_PATH_NAME = "flux_custommaps_base_path";
        public const string OSRM_IP_NAME = "osrm_server_ip";
        public const string LAMP_IP_NAME = "lamp_server_ip";

        public const string ORG_IDENTIFIER_HEADER_NAME = "orgidentifier";
        public const string STORAGE_ORGIDENTIFIER_NAME = "OrgIdentifier";
        public const string LANGUAGE_HEADER_NAME = "language";

        public const int MAX_DISPLAYED_LINK_CHARACTERS = 35;

        /// <summary>
        /// A new organisation gets min 16, default 17 and max 20. These fit inside the bounds
        /// below: minimum zoom no lower than 12, default zoom from 12 to 20, and maximum zoom no
        /// higher than 20.
        /// </summary>
        public const int DEFAULT_MIN_ZOOM_NEW_ORG = 16;
        public const int DEFAULT_ZOOM_NEW_ORG = 17;
        public const int DEFAULT_MAX_ZOOM_NEW_ORG = 20;
        public const int MIN_MIN_ZOOM = 12;
        public const int MIN_DEFAULT_ZOOM = 12;
        public const int MAX_DEFAULT_ZOOM = 20;
        public const int MAX_MAX_ZOOM = 20;

        public const string USER_JWT_CLAIM_ORGANISATION_IDENTIFIER = "OrganisationIdentifier";
        public const string USER_JWT_CLAIM_IS_DEMO = "IsDemo";
        public const string USER_JWT_CLAIM_EMAIL = "Email";
        public const string USER_JWT_CLAIM_ROLES = "Roles";
        public const string USER_JWT_CLAIM_ORGANISATION_ID = "OrganisationID";
        public const string USER_JWT_CLAIM_ASSIGNED_ORGANISATIONS = "AssignedOrganisations";

        public const string USER_DB_CLAIM_GIVEN_NAME = "GivenName";
        public const string USER_DB_CLAIM_SURNAME = "Surname";
        public const string USER_DB_CLAIM_USER_ID = "UserID";

        public const string OSRM_DATA_FILES_SERVER_PATH = "/home/ubuntu/data/fluxfiles";
        public const string KAARTON_FILE_SERVER_BASE_PATH = "/root/evtara/";
        public const string MarketingSite = "https://maker.example/product";

        public static TypeOfInstance DetermineTypeOfInstance(string dashboardUrl)
        {
            // The URL stays Custommade when it matches none of the patterns below.
            TypeOfInstance type = TypeOfInstance.Custommade;

            if (dashboardUrl.Contains("acc.devhost.example"))
            {
                type = TypeOfInstance.Acceptance;
            }
            else if (dashboardUrl.Contains("devhost.example") || dashboardUrl.Contains("localhost:"))
            {
                type = TypeOfInstance.Development;
            }
            return type;
        }

        public const string AWS_BUCKET_URL = "https://app-storage.example/";

        public const string API_SERVER_IP_ADDRESS = "203.0.113.10";

        public const string TEMPORARY_FILES_BASE_PATH_NAME = "TemporaryFilesBasePath";

        public const string LOGO_BASE_PATH_NAME = "LogoBasePath";

        public static string GetHardcodedBackendUrl()
        {
            return "https://backend.clientsite.example";
        }

        public static string GetHardcodedDashboardUrl()
        {
            return "https://beheer.clientsite.example";
        }

        public static string GetHardcodedUnauthorizedUrl()
        {
            // Only Dashboard gets the dashboard login page. Every other application type,
            // including an unassigned field, gets the product site.
            if (TypeOfApplication == TypeOfApplication.Dashboard)
                return $"{GetHardcodedDashboardUrl()}/authentication/login";

            return "https://product.example";
        }

        public static string GetHardcodedMapUrl(string orgIdentifier)
        {
            return "https://clientsite.example";
        }

        public static string GetLegacyHardcodedBackgroundTileUrl()
        {
            // The doubled braces in the interpolated string produce literal {z}, {x} and {y}
            // placeholders, to be filled per tile.
            return $"https://tileserver.product.acc.devhost.example/hott/{{z}}/{{x}}/{{y}}.png";
        }
        public static string GetHardcodedBackgroundTileUrl()
        {
            return $"https://maptiles.product.example/hott/{{z}}/{{x}}/{{y}}.png";
        }

        public static string GetHardcodedMapTileUrl()
        {
            return $"https://maptiles.product.example/hot/{{z}}/{{x}}/{{y}}.png";
        }

        /// <summary>
        /// This is a non-const global flag, so switching it affects the whole process.
        /// </summary>
        public static bool notificationsEnabled = true;

        /// <summary>
        /// These are Dutch defaults, and since they are not const they can be reassigned at
        /// runtime.
        /// </summary>
        public static string CurrentLocationTranslation = "Uw huidige locatie";
        public static string HotspotTranslation = "marker";
        public static string EventTranslation = "gebeurtenis";

        public static CultureInfo[] supportedCultures = new[]
        {
            new CultureInfo("nl-NL"),
            new CultureInfo("en-GB"),
         };

        /// <summary>
        /// This is a separate CultureInfo object from the first supportedCultures entry, even
        /// though both are nl-NL.
        /// </summary>
        public static CultureInfo DefaultCulture = new CultureInfo("nl-NL");
    }
}
