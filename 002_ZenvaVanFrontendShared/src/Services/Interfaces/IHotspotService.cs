/*
 * Declares asynchronous operations for hotspots and hotspot groups: reads by ID or of all items,
 * each in a plain and a with-translations variant, plus creation, update, deletion and position
 * updates for both, and photo upload for hotspots. It also covers map info retrieval and contact
 * form submission.
 */
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components.Forms;

namespace ZenvaVan.Frontend.Shared.Services.Interfaces
{
    public interface IHotspotService
    {
        Task<PlainHotspot> GetHotspotAsync(int hotspotID);
        Task<PlainHotspotExpanded> GetHotspotWithTranslationsAsync(int hotspotID);
        Task<IEnumerable<PlainHotspot>> GetHotspotsAsync();
        Task<IEnumerable<PlainHotspotExpanded>> GetHotspotsWithTranslationsAsync();
        Task<IEnumerable<PlainHotspot>> GetHotspotsWithoutGroupAsync();

        Task DeleteHotspotAsync(int hotspotID);
        Task CreateHotspotAsync(CreateHotspotRequest model);
        /// <summary>
        /// CreateHotspotAsync returns nothing, so this lookup by name is the member that yields an
        /// int hotspot ID. Groups have no such lookup.
        /// </summary>
        Task<int> GetMostRecentHotspotIDAsync(string hotspotName);
        Task UpdateHotspotAsync(UpdateHotspotRequest model);
        Task<MapInfoResponse> GetMapInfoAsync();
        Task<PlainHotspotGroup> GetHotspotGroupAsync(int hotspotGroupID);
        Task<PlainHotspotGroupExpanded> GetHotspotGroupWithTranslationsAsync(int hotspotGroupID);
        Task<IEnumerable<PlainHotspotGroup>> GetHotspotGroupsAsync();
        Task<IEnumerable<PlainHotspotGroupExpanded>> GetHotspotGroupsWithTranslationsAsync();
        Task<IEnumerable<PlainHotspotGroup>> GetHotspotGroupsWithoutHotspotsAsync();
        Task UploadHotspotPhotoAsync(int hotspotID, IBrowserFile picture);

        Task DeleteHotspotGroupAsync(int hotspotGroupID);
        Task CreateHotspotGroupAsync(CreateHotspotGroupRequest model);
        Task UpdateHotspotGroupAsync(UpdateHotspotGroupRequest model);
        /// <summary>
        /// Positions are set through request objects, one type for a hotspot and one for a group.
        /// </summary>
        Task SetHotspotPositionAsync(SetHotspotPositionRequest model);
        Task SetHotspotGroupPositionAsync(SetHotspotGroupPositionRequest model);
        Task SubmitContactFormAsync(ContactFormRequest model);
    }
}
