/*
 * Wraps a set of HTTP endpoints under the relative route prefix "flux/" that list, request and
 * withdraw change, new and delete records for country roads and for lots. Each method makes one
 * call through the injected HttpClient and turns the reply into either a typed result or an
 * exception. List methods unwrap the Value of a JSON ApiResponse envelope, while request and
 * withdraw methods return nothing on success. Every method handles errors the same way: 401 first,
 * then 400 with a body, then a bare Exception for anything else. The HttpClient is the only shared
 * state, and this class imposes no order on the calls.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests.Flux;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZalneVio.Shared.Extensions;
using System.Net.Http.Json;
using System.Net.Http;

namespace ZenvaVan.Frontend.Shared.Services
{
    /// <summary>
    /// Implements IFluxService by mapping each interface method to one fixed route. The road
    /// methods and the lot methods mirror each other and differ only in route names and item types.
    /// </summary>
    public class HttpFluxService : IFluxService
    {
        /// <summary>
        /// Routes such as "flux/GetCountryRoads" are relative, so HttpClient resolves them against
        /// its BaseAddress. A client with no BaseAddress makes every call here throw before any
        /// request is sent.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// The client is stored as given and is used by every method, so its configuration (base
        /// address, default headers) decides where and how every request goes.
        /// </summary>
        public HttpFluxService(HttpClient client)
        {
            _httpClient = client;
        }

        /// <summary>
        /// Fetches all country roads. Like every list method in this class, it returns only when
        /// the status is 2xx, content is present and the envelope's Value is non-null. An empty
        /// JSON array gives back an empty sequence rather than an error.
        /// </summary>
        public async Task<IEnumerable<PlainCountryRoad>> GetCountryRoadsAsync()
        {
            // GetAsync does not throw on a non-success status, which is why the branches below
            // inspect it. Transport failures such as an unreachable host escape this method as
            // HttpRequestException, and a timeout escapes as a cancellation exception, without
            // passing through the status mapping.
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetCountryRoads");

            // When this test fails, the status is checked in this order. A 401 throws
            // UnauthorizedRequestException. A 400 with a body throws ApiException built from the
            // parsed ApiResponse. Any other case throws a messageless Exception, and that includes
            // a 2xx with no content, a 404 and a 500.
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                // Reads the whole body as an ApiResponse envelope whose Value holds the list.
                // Malformed JSON or a body of the wrong shape throws a JsonException here, and it
                // never reaches the status branches.
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainCountryRoad>>>();
                // A body of JSON null gives a null apiResponse, and a missing or null value
                // property leaves Value null; either case throws a messageless Exception. Reading
                // uses the web defaults, which match names case-insensitively. For example,
                // {"value":[]} returns an empty list, while {"value":null} throws.
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Same flow as GetCountryRoadsAsync, but the items are PlainChangeCountryRoad.
        /// GetOutstandingChangeCountryRoadsAsync returns the same type, so the result alone does
        /// not show whether the changes are applied or outstanding; only the method that was called
        /// does.
        /// </summary>
        public async Task<IEnumerable<PlainChangeCountryRoad>> GetAlreadyAppliedChangeCountryRoadsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetAlreadyAppliedChangeCountryRoads");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainChangeCountryRoad>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Returns new-road records that are already applied. Its route string is the only thing
        /// that separates it from GetOutstandingNewCountryRoadsAsync. A mistyped route gets a 404,
        /// which the caller sees as a messageless Exception rather than an ApiException.
        /// </summary>
        public async Task<IEnumerable<PlainNewCountryRoad>> GetAlreadyAppliedNewCountryRoadsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetAlreadyAppliedNewCountryRoads");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainNewCountryRoad>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Returns delete-road records that are already applied, with the same envelope unwrapping
        /// and status mapping as the other list methods.
        /// </summary>
        public async Task<IEnumerable<PlainDeleteCountryRoad>> GetAlreadyAppliedDeleteCountryRoadsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetAlreadyAppliedDeleteCountryRoads");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainDeleteCountryRoad>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lists change-road requests that are still outstanding. After a successful
        /// RequestChangeCountryRoadAsync, this list is where the caller would look for the pending
        /// item; no such refresh is done inside this class.
        /// </summary>
        public async Task<IEnumerable<PlainChangeCountryRoad>> GetOutstandingChangeCountryRoadsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetOutstandingChangeCountryRoads");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainChangeCountryRoad>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lists new-road requests that are still outstanding. A 2xx reply whose envelope holds an
        /// empty array is a normal empty result, not a failure.
        /// </summary>
        public async Task<IEnumerable<PlainNewCountryRoad>> GetOutstandingNewCountryRoadsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetOutstandingNewCountryRoads");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainNewCountryRoad>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lists delete-road requests that are still outstanding, using the same item type as the
        /// applied-delete list at GetAlreadyAppliedDeleteCountryRoadsAsync.
        /// </summary>
        public async Task<IEnumerable<PlainDeleteCountryRoad>> GetOutstandingDeleteCountryRoadsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetOutstandingDeleteCountryRoads");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainDeleteCountryRoad>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Submits a change-road request. On any 2xx the method returns without reading the body,
        /// so success needs no content, unlike the list methods. Whatever the server sends back on
        /// success is discarded.
        /// </summary>
        public async Task RequestChangeCountryRoadAsync(ChangeCountryRoadRequest model)
        {
            // With no options given, PostAsJsonAsync serializes the model with the web JSON
            // defaults, so property names go out in camelCase.
            HttpResponseMessage response = await _httpClient.PostAsJsonAsync("flux/RequestChangeCountryRoad", model);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Submits a new-road request and shares the post-and-map flow of
        /// RequestChangeCountryRoadAsync. A rejected request that comes back as a 400 with an
        /// ApiResponse body reaches the caller as ApiException.
        /// </summary>
        public async Task RequestNewCountryRoadAsync(NewCountryRoadRequest model)
        {
            HttpResponseMessage response = await _httpClient.PostAsJsonAsync("flux/RequestNewCountryRoad", model);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Submits a delete-road request. A 400 whose body deserializes to JSON null throws a plain
        /// Exception instead of ApiException, because the inner throw expression fires before
        /// ApiException is constructed.
        /// </summary>
        public async Task RequestDeleteCountryRoadAsync(DeleteCountryRoadRequest model)
        {
            HttpResponseMessage response = await _httpClient.PostAsJsonAsync("flux/RequestDeleteCountryRoad", model);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Withdraws a pending change-road request by its ID. The ID is handed to
        /// DeleteAsJsonAsync, not built into the route string, so the route stays fixed for every
        /// ID. The value is not checked here, so 0 or a negative number is sent as is.
        /// </summary>
        public async Task DeleteChangeCountryRoadRequestAsync(int changeCountryRoadID)
        {
            HttpResponseMessage response = await _httpClient.DeleteAsJsonAsync("flux/DeleteChangeCountryRoadRequest", changeCountryRoadID);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Withdraws a pending new-road request by ID. A 2xx is enough to return, so withdrawing an
        /// ID the server treats as already gone counts as success here if the server answers 2xx.
        /// </summary>
        public async Task DeleteNewCountryRoadRequestAsync(int newCountryRoadID)
        {
            HttpResponseMessage response = await _httpClient.DeleteAsJsonAsync("flux/DeleteNewCountryRoadRequest", newCountryRoadID);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Withdraws a pending delete-road request. The "DeleteDelete" in the name means deleting a
        /// request whose own kind is delete, which matches the route
        /// "flux/DeleteDeleteCountryRoadRequest".
        /// </summary>
        public async Task DeleteDeleteCountryRoadRequestAsync(int deleteCountryRoadID)
        {
            HttpResponseMessage response = await _httpClient.DeleteAsJsonAsync("flux/DeleteDeleteCountryRoadRequest", deleteCountryRoadID);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lot counterpart of GetAlreadyAppliedChangeCountryRoadsAsync. It uses the same route
        /// prefix, envelope unwrapping and error mapping, with PlainChangeLot items.
        /// </summary>
        public async Task<IEnumerable<PlainChangeLot>> GetAlreadyAppliedChangeLotsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetAlreadyAppliedChangeLots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainChangeLot>>>();
                // As with the road lists, an envelope without a value throws instead of returning
                // an empty list, so callers cannot tell "no data" from a malformed reply by
                // catching this exception.
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Returns applied new-lot records. A 401 here throws UnauthorizedRequestException before
        /// any body is read, so an expired session surfaces as that type on every lot call.
        /// </summary>
        public async Task<IEnumerable<PlainNewLot>> GetAlreadyAppliedNewLotsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetAlreadyAppliedNewLots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainNewLot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Returns applied delete-lot records and follows the same success rule: a 2xx status, a
        /// present body and a non-null Value.
        /// </summary>
        public async Task<IEnumerable<PlainDeleteLot>> GetAlreadyAppliedDeleteLotsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetAlreadyAppliedDeleteLots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainDeleteLot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lists outstanding change-lot requests. It shares the PlainChangeLot type with
        /// GetAlreadyAppliedChangeLotsAsync, and only the route string separates the two.
        /// </summary>
        public async Task<IEnumerable<PlainChangeLot>> GetOutstandingChangeLotsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetOutstandingChangeLots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainChangeLot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lists outstanding new-lot requests. Statuses outside 2xx, 400 and 401, such as 403 or
        /// 500, throw a plain Exception with no message and no status attached.
        /// </summary>
        public async Task<IEnumerable<PlainNewLot>> GetOutstandingNewLotsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetOutstandingNewLots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainNewLot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Lists outstanding delete-lot requests, mirroring GetOutstandingDeleteCountryRoadsAsync
        /// with PlainDeleteLot items.
        /// </summary>
        public async Task<IEnumerable<PlainDeleteLot>> GetOutstandingDeleteLotsAsync()
        {
            HttpResponseMessage response = await _httpClient.GetAsync("flux/GetOutstandingDeleteLots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainDeleteLot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Submits a change-lot request as a JSON body. Serialization happens inside
        /// PostAsJsonAsync, so a model that cannot be serialized throws before any status check.
        /// </summary>
        public async Task RequestChangeLotAsync(ChangeLotRequest model)
        {
            HttpResponseMessage response = await _httpClient.PostAsJsonAsync("flux/RequestChangeLot", model);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Submits a new-lot request. Only the status decides the outcome: 2xx returns, and the
        /// other statuses map to exceptions in the same order as the list methods.
        /// </summary>
        public async Task RequestNewLotAsync(NewLotRequest model)
        {
            HttpResponseMessage response = await _httpClient.PostAsJsonAsync("flux/RequestNewLot", model);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Submits a delete-lot request, using the same post-and-map flow as the other request
        /// methods.
        /// </summary>
        public async Task RequestDeleteLotAsync(DeleteLotRequest model)
        {
            HttpResponseMessage response = await _httpClient.PostAsJsonAsync("flux/RequestDeleteLot", model);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Withdraws a pending change-lot request. The ID goes through DeleteAsJsonAsync just as
        /// the road withdrawals do, so the route string never contains the ID.
        /// </summary>
        public async Task DeleteChangeLotRequestAsync(int changeLotID)
        {
            HttpResponseMessage response = await _httpClient.DeleteAsJsonAsync("flux/DeleteChangeLotRequest", changeLotID);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Withdraws a pending new-lot request by ID. Any 2xx counts as success and the response
        /// body is not read.
        /// </summary>
        public async Task DeleteNewLotRequestAsync(int newLotID)
        {
            HttpResponseMessage response = await _httpClient.DeleteAsJsonAsync("flux/DeleteNewLotRequest", newLotID);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }

        /// <summary>
        /// Withdraws a pending delete-lot request by ID. This is the last of the lot methods, and
        /// its status handling is the same as in DeleteDeleteCountryRoadRequestAsync.
        /// </summary>
        public async Task DeleteDeleteLotRequestAsync(int deleteLotID)
        {
            HttpResponseMessage response = await _httpClient.DeleteAsJsonAsync("flux/DeleteDeleteLotRequest", deleteLotID);

            if (response.IsSuccessStatusCode)
                return;
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnauthorizedRequestException();
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content != null)
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            else
                throw new Exception();
        }
    }
}
