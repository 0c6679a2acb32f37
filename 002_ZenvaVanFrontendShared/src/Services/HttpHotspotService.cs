/*
 * Wraps the server's hotspot and hotspot-group HTTP endpoints for the frontend. Each public method
 * sends exactly one request through the injected HttpClient and turns the reply into either a
 * decoded value or an exception. Reads decode an ApiResponse envelope and return its Value. Writes
 * return nothing on success. Apart from the contact-form submission, every method maps failures
 * the same way: 401 becomes UnauthorizedRequestException, 400 becomes ApiException built from the
 * decoded error envelope, and any other non-success status becomes a plain Exception. No state is
 * kept between calls, so the methods can be called in any order.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Forms;
using ZalneVio.Shared.Exceptions;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using System.Net;
using ZalneVio.Shared.Models;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.API.Requests;
using ZalneVio.Shared.Extensions;
using ZenvaVan.Shared.Models.API.Responses;
using System.Web;

namespace ZenvaVan.Frontend.Shared.Services
{
    /// <summary>
    /// Callers can catch UnauthorizedRequestException to react to a 401, and ApiException to read
    /// the server's error envelope. The plain Exception thrown for other statuses is created with
    /// no message or inner exception, so its only information is its type.
    /// </summary>
    public class HttpHotspotService : IHotspotService
    {
        /// <summary>
        /// Used by every method. Its BaseAddress resolves the relative paths: with a base path
        /// ending in /app/, api/hotspot/gethotspots is requested as /app/api/hotspot/gethotspots on
        /// the same host.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly ILocalStorageService _storage;

        /// <summary>
        /// The client is stored, not created here, so its base address and default headers are
        /// configured by whoever supplies it.
        /// </summary>
        public HttpHotspotService(HttpClient client, ILocalStorageService storage)
        {
            _httpClient = client;
            _storage = storage;
        }

        /// <summary>
        /// On success the whole body is decoded as
        /// ApiResponse&lt;IEnumerable&lt;PlainHotspot&gt;&gt; and its Value is returned, an empty
        /// list included. A JSON body of null, or an envelope whose Value is null, throws a plain
        /// Exception. A body that is not valid JSON makes ReadFromJsonAsync throw its own
        /// JsonException instead.
        /// </summary>
        public async Task<IEnumerable<PlainHotspot>> GetHotspotsAsync()
        {
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspots");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainHotspot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // Reached only after the success check fails. It throws without reading the body,
                // so any text the server sent with the 401 is ignored.
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                // The ApiException is built only when the 400 body decodes to a non-null
                // ApiResponse. If the body decodes to null, the inner throw runs first and a plain
                // Exception escapes instead.
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                // Covers every remaining status, such as 403, 404 or 500, and also any 3xx reply
                // left unfollowed, since IsSuccessStatusCode is true only for 200 to 299.
                throw new Exception();
            }
        }

        /// <summary>
        /// Same flow and error mapping as GetHotspotsAsync; only the path and the decoded item
        /// type, PlainHotspotExpanded, differ.
        /// </summary>
        public async Task<IEnumerable<PlainHotspotExpanded>> GetHotspotsWithTranslationsAsync()
        {
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotswithtranslations");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainHotspotExpanded>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// No query parameters are sent. Which hotspots come back is decided at this path on the
        /// server; the client only decodes the list.
        /// </summary>
        public async Task<IEnumerable<PlainHotspot>> GetHotspotsWithoutGroupAsync()
        {
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotswithoutgroup");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainHotspot>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<PlainHotspot> GetHotspotAsync(int hotspotID)
        {
            // The int is formatted straight into the query, so 42 gives gethotspot?hotspotid=42.
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspot?hotspotid={hotspotID}");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<PlainHotspot>>();
                // Because a missing envelope or a null Value throws, callers never receive null
                // for a single hotspot.
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<PlainHotspotExpanded> GetHotspotWithTranslationsAsync(int hotspotID)
        {
            // Keyed by hotspotid in the query like GetHotspotAsync, but decodes the expanded type.
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotwithtranslations?hotspotid={hotspotID}");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<PlainHotspotExpanded>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task CreateHotspotAsync(CreateHotspotRequest model)
        {
            // PostAsJsonAsync serialises model with the web JSON defaults, which use camelCase
            // property names. On success the body is never read, so nothing the server returns
            // reaches the caller. GetMostRecentHotspotIDAsync returns an ID for a given name.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/createhotspot", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task UpdateHotspotAsync(UpdateHotspotRequest model)
        {
            // No ID is added to the path, so the target hotspot is identified only by what the
            // posted model carries.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/updatehotspot", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task DeleteHotspotAsync(int hotspotID)
        {
            // The ID is handed to DeleteAsJsonAsync as its value argument rather than appended to
            // the path, unlike the reads, which put hotspotid in the query string.
            var request = await _httpClient.DeleteAsJsonAsync("api/hotspot/deletehotspot", hotspotID);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<int> GetMostRecentHotspotIDAsync(string hotspotName)
        {
            // UrlEncode keeps the name to a single query value. For example, 'Old Mill & Co'
            // becomes 'Old+Mill+%26+Co', so the ampersand is not read as the start of a second
            // parameter.
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotid?hotspotName={HttpUtility.UrlEncode(hotspotName)}");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<int>>();
                // With an int Value, apiResponse?.Value lifts to int? and is null only when the
                // envelope itself is null. A returned 0 is therefore passed back as an ordinary
                // ID, not treated as missing.
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<MapInfoResponse> GetMapInfoAsync()
        {
            // This path sits under administrative/ rather than api/hotspot/. It still resolves
            // against the client's base address and uses the same envelope and error mapping.
            var response = await _httpClient.GetAsync($"administrative/GetMapInfo");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var responseContent = await response.Content.ReadFromJsonAsync<ApiResponse<MapInfoResponse>>();
                return responseContent?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<IEnumerable<PlainHotspotGroup>> GetHotspotGroupsAsync()
        {
            // The group reads mirror the hotspot reads: a plain list, a list with translations,
            // and single items keyed by hotspotgroupid in the query.
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotgroups");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainHotspotGroup>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<IEnumerable<PlainHotspotGroupExpanded>> GetHotspotGroupsWithTranslationsAsync()
        {
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotgroupswithtranslations");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainHotspotGroupExpanded>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<IEnumerable<PlainHotspotGroup>> GetHotspotGroupsWithoutHotspotsAsync()
        {
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotgroups");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainHotspotGroup>>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<PlainHotspotGroup> GetHotspotGroupAsync(int hotspotGroupID)
        {
            // For example, an ID of 7 requests gethotspotgroup?hotspotgroupid=7. The query key
            // differs from the hotspotid used by the single-hotspot reads.
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotgroup?hotspotgroupid={hotspotGroupID}");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<PlainHotspotGroup>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task<PlainHotspotGroupExpanded> GetHotspotGroupWithTranslationsAsync(int hotspotGroupID)
        {
            // Returns the expanded group type. A null envelope or null Value throws, as in the
            // other single-item reads.
            var response = await _httpClient.GetAsync($"api/hotspot/gethotspotgroupwithtranslations?hotspotgroupid={hotspotGroupID}");

            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var apiResponse = await response.Content.ReadFromJsonAsync<ApiResponse<PlainHotspotGroupExpanded>>();
                return apiResponse?.Value ?? throw new Exception();
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task CreateHotspotGroupAsync(CreateHotspotGroupRequest model)
        {
            // The model is posted as camelCase JSON, and on success the reply body is ignored, as
            // in CreateHotspotAsync.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/createhotspotgroup", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task UpdateHotspotGroupAsync(UpdateHotspotGroupRequest model)
        {
            // As with UpdateHotspotAsync, the group to change is identified only by what the model
            // carries.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/updatehotspotgroup", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task SetHotspotPositionAsync(SetHotspotPositionRequest model)
        {
            // Sends only the SetHotspotPositionRequest body to its own endpoint. Nothing else
            // about the hotspot is posted by this call.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/sethotspotposition", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task SetHotspotGroupPositionAsync(SetHotspotGroupPositionRequest model)
        {
            // The group counterpart of SetHotspotPositionAsync, with the same success and error
            // handling.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/sethotspotgroupposition", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task SubmitContactFormAsync(ContactFormRequest model)
        {
            // This method has no 401 branch, so an Unauthorized reply falls through to the plain
            // Exception at the end rather than UnauthorizedRequestException. Only a 400 yields the
            // decoded ApiException.
            var request = await _httpClient.PostAsJsonAsync("api/hotspot/submitcontactform", model);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        public async Task DeleteHotspotGroupAsync(int hotspotGroupID)
        {
            // The group ID is passed as the value argument, exactly as DeleteHotspotAsync passes
            // the hotspot ID.
            var request = await _httpClient.DeleteAsJsonAsync("api/hotspot/deletehotspotgroup", hotspotGroupID);

            if (request.IsSuccessStatusCode)
            {
                return;
            }
            else if (request.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (request.StatusCode == HttpStatusCode.BadRequest && request.Content != null)
            {
                throw new ApiException(await request.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Sends the image as multipart/form-data rather than JSON, with the hotspot ID in the
        /// query. On success it returns without reading the reply.
        /// </summary>
        public async Task UploadHotspotPhotoAsync(int hotspotID, IBrowserFile picture)
        {
            //creating the multipart data
            var formDataContent = new MultipartFormDataContent();

            //filling the multipart
            var streamContent = new StreamContent(picture.OpenReadStream(picture.Size));
            // The stream opened just above uses picture.Size as its maximum, so a file of any size
            // is accepted. Blazor's default limit is 512,000 bytes, and the stream throws if more
            // bytes than the maximum are read. The part's Content-Type copies the type the browser
            // reported for the file.
            streamContent.Headers.ContentType = new MediaTypeHeaderValue(picture.ContentType);
            // The field name is sent with literal quote marks around profilepicture. The file name
            // is passed through WithoutStrangeCharacters before becoming the part's filename.
            formDataContent.Add(streamContent, "\"profilepicture\"", picture.Name.WithoutStrangeCharacters());

            // The leading slash makes this path absolute against the host. With a base path ending
            // in /app/, it resolves to /api/hotspot/uploadpicture at the host root, not under
            // /app/, unlike every other path in this class.
            var response = await _httpClient.PostAsync($"/api/hotspot/uploadpicture?hotspotID={hotspotID}", formDataContent);

            if (response.IsSuccessStatusCode)
            {
                return;
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
            {
                // Here 400 is checked before 401, the reverse of the other methods. The two
                // statuses cannot both match, so the outcome is the same.
                throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else
            {
                throw new Exception();
            }
        }
    }
}
