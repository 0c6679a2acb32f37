/*
 * Declares the asynchronous organisation operations the frontend calls: create, update, update by
 * user, soft delete, reads of one, all or the current organisation and its name, logo and map
 * image uploads, and upgrade and call requests.
 */
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components.Forms;

namespace ZenvaVan.Frontend.Shared.Services.Interfaces
{
    public interface IAdministrationService
    {
        Task<string> CreateOrganisationAsync(CreateOrganisationRequest model);
        Task UpdateOrganisationAsync(UpdateOrganisationRequest model);
        Task UpdateOrganisationByUserAsync(UpdateOrganisationRequest model);
        Task<string> SoftDeleteOrganisationAsync(int organisationID);
        Task<IEnumerable<PlainOrganisation>> GetOrganisationsAsync();
        Task<PlainOrganisation> GetOrganisationAsync(int organisationID);
        Task<string> GetOrganisationNameAsync();
        Task<bool> UploadOrganisationLogoAsync(IBrowserFile picture);
        Task<bool> UploadOrganisationLogoAsync(int organisationID, IBrowserFile picture);
        Task<bool> UploadOrganisationMapImageAsync(IBrowserFile picture);
        Task<bool> UploadOrganisationMapImageAsync(int organisationID, IBrowserFile picture);
        Task SendUpgradeRequestAsync(UpgradeRequest model);
        Task SendCallRequestAsync(CallRequest model);
        /// <summary>
        /// ParkInfo calls this during initialisation and sends any exception it throws to the
        /// session's unauthenticated handler.
        /// </summary>
        Task<PlainOrganisation> GetCurrentOrganisationInfoAsync();
    }
}
