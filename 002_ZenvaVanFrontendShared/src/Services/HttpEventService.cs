using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models;
using ZenvaVan.Shared.Models.API.Requests;
using Microsoft.AspNetCore.Components.Forms;
using ZalneVio.Shared.Extensions;
using Blazored.LocalStorage;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Frontend.Shared.Services
{
    /// <summary>
    /// Http service for getting and manipulating data relative to a Event.
    /// </summary>
    public class HttpEventService : IEventService
    {
        private readonly HttpClient _httpClient;
        /// <summary>
        /// The storage service is kept here but no method in this class reads or writes it.
        /// </summary>
        private readonly ILocalStorageService _storage;

        /// <summary>
        /// Both dependencies are injected. The HttpClient's BaseAddress decides where every
        /// relative path below is sent, and any auth headers must already be configured on it.
        /// </summary>
        public HttpEventService(HttpClient client, ILocalStorageService storage) 
        { 
            _httpClient = client;
            _storage = storage;
        }

        /// <summary>
        /// Every method follows the same flow. On success it returns the payload or completes. A
        /// 401 throws UnauthorizedRequestException. A 400 throws ApiException carrying the server's
        /// ApiResponse. Anything else throws a plain Exception.
        /// </summary>
        public async Task<IEnumerable<PlainEvent>> GetEventsAsync()
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/getevents");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                // A success status with a body that deserializes to null, or with a null Value, is
                // treated as a failure. Callers therefore never receive a null collection.
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainEvent>>>();

                if (response?.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                // Callers rely on this distinct exception type to tell "log in first" apart from
                // other failures, so keep it ahead of the generic throw.
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                // On 400 the body is expected to hold an ApiResponse describing the error, and it
                // is wrapped in ApiException for the caller. If the body deserializes to null, a
                // plain Exception is thrown instead. Invalid JSON surfaces as the deserializer's
                // own exception.
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            // Every other status, including 403, 404 and 5xx, ends here with no detail attached.
            throw new Exception();
        }

        /// <summary>
        /// This returns PlainEventExpanded items, which include translations, from a separate
        /// endpoint rather than filtering a PlainEvent list.
        /// </summary>
        public async Task<IEnumerable<PlainEventExpanded>> GetEventsWithTranslationsAsync()
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/geteventswithtranslations");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainEventExpanded>>>();

                if (response?.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task<PlainEvent> GetEventAsync(int eventID)
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/getevent?eventid={eventID}");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                // A missing event is only reported if the server answers with a non-success status
                // or a null Value. Both cases end in an exception, never in a null return.
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<PlainEvent>>();

                if (response?.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task<PlainEventExpanded> GetEventWithTranslationsAsync(int eventID)
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/geteventwithtranslations?eventid={eventID}");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<PlainEventExpanded>>();

                if (response?.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task<IEnumerable<PlainEvent>> GetEventsByDateAsync(DateTime date)
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/geteventsbydate?unixTimestamp={date.ToFileTimeUtc()}");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainEvent>>>();

                if (response == null || response.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task<IEnumerable<PlainEventExpanded>> GetEventsByDateWithTranslationsAsync(DateTime date)
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/geteventsbydatewithtranslations?unixTimestamp={date.ToFileTimeUtc()}");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainEventExpanded>>>();

                if (response == null || response.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task CreateEventAsync(CreateEventRequest model)
        {
            // Asynchronous post request towards our api - including our model
            var responseMessage = await _httpClient.PostAsJsonAsync("event/createevent", model);

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Will throw exception of the last where statements are not met
            if (responseMessage.IsSuccessStatusCode)
            {
                // Create, update and delete ignore the success body entirely, so any 2xx counts as
                // done.
                return;
            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task UpdateEventAsync(UpdateEventRequest model)
        {
            // Asynchronous post request towards our api - including our model
            var responseMessage = await _httpClient.PostAsJsonAsync("event/updateevent", model);

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Will throw exception of the last where statements are not met
            if (responseMessage.IsSuccessStatusCode)
            {
                return;
            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task DeleteEventAsync(int eventID)
        {
            // Asynchronous delete request towards our api - including the id
            var responseMessage = await _httpClient.DeleteAsJsonAsync("event/deleteevent", eventID);

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Will throw exception of the last where statements are not met
            if (responseMessage.IsSuccessStatusCode)
            {
                return;
            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task<int> GetMostRecentEventIDAsync(string eventName)
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"event/geteventid?eventname=" + Uri.EscapeDataString(eventName ?? string.Empty));

            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                // The id comes back wrapped in ApiResponse, like every other payload, and is not
                // sent as a bare number.
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<int>>();

                if (response?.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task<MapInfoResponse> GetMapInfoAsync(int orgID)
        {
            // Asynchronous get request towards our api
            var responseMessage = await _httpClient.GetAsync($"administrative/GetMapInfo?organisationID={orgID}");

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go! Query will return the object requested
            if (responseMessage.IsSuccessStatusCode && responseMessage.Content != null)
            {
                var response = await responseMessage.Content.ReadFromJsonAsync<ApiResponse<MapInfoResponse>>();

                if (response?.Value == null) { throw new Exception(); }
                return response.Value;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }

            throw new Exception();
        }

        public async Task UploadEventPhotoAsync(int eventID, IBrowserFile picture)
        {
            // The multipart content and the file stream are not disposed in this method.
            var formData = new MultipartFormDataContent();
            // Passing picture.Size as the read limit lets any file size through. Without it,
            // OpenReadStream falls back to its default of 512000 bytes and throws while reading
            // larger photos.
            var fileContent = new StreamContent(picture.OpenReadStream(picture.Size));

            // This forwards the browser-reported MIME type as the part's Content-Type. An empty
            // ContentType would make this constructor throw.
            fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(picture.ContentType);

            // I worded my Api endpoint as "profilepicture" so we must wrap this char around it
            // This is the name of the parameter for the endpoint, not the name of the picture!
            formData.Add(fileContent, "\"profilepicture\"", picture.Name.WithoutStrangeCharacters());

            // The leading slash makes this path resolve from the root of the HttpClient
            // BaseAddress host. The other calls use relative paths, which resolve under the
            // BaseAddress path. Changing the base address affects the two kinds differently.
            var responseMessage = await _httpClient.PostAsync($"/event/uploadpicture?eventID={eventID}", formData);

            // Without unauthorized exception will get thrown, indicating that we need to log in first
            // Otherwise we're good to go!
            if (responseMessage.IsSuccessStatusCode)
            {
                return;

            }
            else if (responseMessage.StatusCode == HttpStatusCode.BadRequest && responseMessage.Content != null)
            {
                throw new ApiException((await responseMessage.Content.ReadFromJsonAsync<ApiResponse>()) ?? throw new Exception());
            }
            else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedRequestException();
            }

            throw new Exception();
        }
    }
}
