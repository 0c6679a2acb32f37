/*
 * Declares asynchronous operations for change requests on two kinds of item, lots and country
 * roads. Each kind has change, new and delete requests. For each of those there is a read of
 * applied ones, a read of outstanding ones, a submit method and a delete method taking an int ID.
 * Country roads also have a read of the current list.
 */
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Mappings.Flux;

namespace ZenvaVan.Frontend.Shared.Services.Interfaces
{
    public interface IFluxService
    {
        Task<IEnumerable<PlainChangeLot>> GetAlreadyAppliedChangeLotsAsync();
        Task<IEnumerable<PlainNewLot>> GetAlreadyAppliedNewLotsAsync();
        Task<IEnumerable<PlainDeleteLot>> GetAlreadyAppliedDeleteLotsAsync();
        Task<IEnumerable<PlainChangeLot>> GetOutstandingChangeLotsAsync();
        Task<IEnumerable<PlainNewLot>> GetOutstandingNewLotsAsync();
        Task<IEnumerable<PlainDeleteLot>> GetOutstandingDeleteLotsAsync();
        Task RequestChangeLotAsync(ChangeLotRequest model);
        Task RequestNewLotAsync(NewLotRequest model);
        Task RequestDeleteLotAsync(DeleteLotRequest model);
        Task DeleteChangeLotRequestAsync(int changeLotID);
        Task DeleteNewLotRequestAsync(int newLotID);
        Task DeleteDeleteLotRequestAsync(int deleteLotID);
        /// <summary>
        /// This is the only read of current items rather than of requests; nothing here lists lots
        /// that way.
        /// </summary>
        Task<IEnumerable<PlainCountryRoad>> GetCountryRoadsAsync();

        Task<IEnumerable<PlainChangeCountryRoad>> GetAlreadyAppliedChangeCountryRoadsAsync();
        Task<IEnumerable<PlainNewCountryRoad>> GetAlreadyAppliedNewCountryRoadsAsync();
        Task<IEnumerable<PlainDeleteCountryRoad>> GetAlreadyAppliedDeleteCountryRoadsAsync();
        Task<IEnumerable<PlainChangeCountryRoad>> GetOutstandingChangeCountryRoadsAsync();
        Task<IEnumerable<PlainNewCountryRoad>> GetOutstandingNewCountryRoadsAsync();
        Task<IEnumerable<PlainDeleteCountryRoad>> GetOutstandingDeleteCountryRoadsAsync();
        Task RequestChangeCountryRoadAsync(ChangeCountryRoadRequest model);
        Task RequestNewCountryRoadAsync(NewCountryRoadRequest model);
        Task RequestDeleteCountryRoadAsync(DeleteCountryRoadRequest model);
        Task DeleteChangeCountryRoadRequestAsync(int changeCountryRoadID);
        Task DeleteNewCountryRoadRequestAsync(int newCountryRoadID);
        Task DeleteDeleteCountryRoadRequestAsync(int deleteCountryRoadID);
    }

}
