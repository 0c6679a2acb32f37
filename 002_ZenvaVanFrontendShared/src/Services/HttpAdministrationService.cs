/*
 * Wraps administrative organisation endpoints behind IAdministrationService; each method sends one
 * request through the injected HttpClient and turns the reply into a value or an exception.
 * Success bodies are read as ApiResponse or ApiResponse<T>, and a null body or null Value becomes
 * a plain Exception. A 400 with content becomes an ApiException built from the error ApiResponse,
 * and a 401 becomes UnauthorizedRequestException where a method checks for it. Every other status
 * ends in a plain Exception. Image uploads stream a browser file as multipart form data and report
 * the IsSuccess flag of the reply.
 */
using ZenvaVan.Shared.Models.API.Requests;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using ZalneVio.Shared.Exceptions;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Services;

/// <summary>
/// Both dependencies come from the primary constructor; every path below is relative, so the
/// injected HttpClient needs a BaseAddress to resolve them.
/// </summary>
public class HttpAdministrationService(HttpClient client, IJSRuntime jSRuntime) : Interfaces.IAdministrationService
{
    private readonly HttpClient _httpClient = client;
    private readonly IJSRuntime _jsRuntime = jSRuntime;

    /// <summary>
    /// Posts the model as JSON and returns the string Value of the ApiResponse&lt;string&gt; body;
    /// a 2xx reply whose body is null or holds a null Value throws instead of returning null.
    /// </summary>
    public async Task<string> CreateOrganisationAsync(CreateOrganisationRequest model)
    {
        var response = await _httpClient.PostAsJsonAsync("/administrative/createorganisation", model);

        if (response.IsSuccessStatusCode && response.Content != null)
        {
            var value = await response.Content.ReadFromJsonAsync<ApiResponse<string>>();
            return value?.Value ?? throw new Exception();
        }
        else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            // The inner ?? throw covers a 400 whose body deserializes to null, which becomes a
            // plain Exception rather than an ApiException.
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        else if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        // Reached for any status not matched above, such as 404 or 500, and also for a 400 that
        // has no content.
        throw new Exception();
    }
    /// <summary>
    /// Any 2xx status counts as success here, so the reply body is neither read nor checked; only
    /// the status code decides.
    /// </summary>
    public async Task UpdateOrganisationAsync(UpdateOrganisationRequest model)
    {
        var response = await _httpClient.PostAsJsonAsync("/administrative/updateorganisation", model);

        if (response.IsSuccessStatusCode)
        {
            return;
        }
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    /// <summary>
    /// Same flow and request type as UpdateOrganisationAsync, posted to the
    /// updateorganisationbyuser path instead.
    /// </summary>
    public async Task UpdateOrganisationByUserAsync(UpdateOrganisationRequest model)
    {
        var response = await _httpClient.PostAsJsonAsync("/administrative/updateorganisationbyuser", model);

        if (response.IsSuccessStatusCode)
        {
            return;
        }
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    /// <summary>
    /// Sends no organisation identifier; the GET carries only this path and whatever the HttpClient
    /// adds itself.
    /// </summary>
    public async Task<PlainOrganisation> GetCurrentOrganisationInfoAsync()
    {
        var response = await _httpClient.GetAsync($"/administrative/getorganisationinfo");

        if (response.IsSuccessStatusCode && response.Content != null)
        {
            var value = await response.Content.ReadFromJsonAsync<ApiResponse<PlainOrganisation>>();
            return value?.Value ?? throw new Exception();
        }
        else if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    public async Task<PlainOrganisation> GetOrganisationAsync(int organisationID)
    {
        // The id goes into the query string as is, e.g. organisationID 42 requests
        // /administrative/getorganisation?organisationid=42.
        var response = await _httpClient.GetAsync($"/administrative/getorganisation?organisationid={organisationID}");

        if (response.IsSuccessStatusCode && response.Content != null)
        {
            var value = await response.Content.ReadFromJsonAsync<ApiResponse<PlainOrganisation>>();
            return value?.Value ?? throw new Exception();
        }
        else if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    public async Task<IEnumerable<PlainOrganisation>> GetOrganisationsAsync()
    {
        var response = await _httpClient.GetAsync($"/administrative/getorganisations");

        if (response.IsSuccessStatusCode && response.Content != null)
        {
            // An empty sequence in the body is returned as is; only a null body or null Value
            // throws.
            var value = await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<PlainOrganisation>>>();
            return value?.Value ?? throw new Exception();
        }
        else if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    public async Task<string> GetOrganisationNameAsync()
    {
        var response = await _httpClient.GetAsync($"/administrative/getorganisationname");

        if (response.IsSuccessStatusCode && response.Content != null)
        {
            var value = await response.Content.ReadFromJsonAsync<ApiResponse<string>>();
            return value?.Value ?? throw new Exception();
        }
        else if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    public async Task<string> SoftDeleteOrganisationAsync(int organisationID)
    {
        // The id travels through DeleteAsJsonAsync with the bare path, not in the query string as
        // GetOrganisationAsync does.
        var response = await _httpClient.DeleteAsJsonAsync($"/administrative/softdeleteorganisation", organisationID);

        if (response.IsSuccessStatusCode && response.Content != null)
        {
            var value = await response.Content.ReadFromJsonAsync<ApiResponse<string>>();
            return value?.Value ?? throw new Exception();
        }
        else if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }

    /// <summary>
    /// Returns the IsSuccess flag of the reply body, so a 2xx whose ApiResponse reports failure
    /// yields false rather than an exception.
    /// </summary>
    public async Task<bool> UploadOrganisationMapImageAsync(IBrowserFile picture)
    {
        MultipartFormDataContent content = new MultipartFormDataContent();

        // Passing picture.Size as the maximum allowed size lets the whole file through; with the
        // default limit of OpenReadStream, a larger file would throw while being read.
        var fileContent = new StreamContent(picture.OpenReadStream(picture.Size));
        // The part carries the content type the browser reported for the file, not one derived
        // from its name.
        fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(picture.ContentType);

        // The part name keeps literal quote characters inside the string, and the file name goes
        // out exactly as picture.Name, unlike the overload taking an organisation id.
        content.Add(content: fileContent, name: "\"mappicture\"", fileName: picture.Name);

        var response = await _httpClient.PostAsync("/administrative/uploadorganisationmapimage", content);
        if (response.IsSuccessStatusCode)
        {
            return (await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception()).IsSuccess;
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        throw new Exception();
    }
    /// <summary>
    /// Targets a given organisation through the query, e.g. organisationID 7 posts to
    /// /administrative/uploadmapimage?organisationID=7, and runs the file name through
    /// WithoutStrangeCharacters first.
    /// </summary>
    public async Task<bool> UploadOrganisationMapImageAsync(int organisationID, IBrowserFile picture)
    {
        MultipartFormDataContent content = new MultipartFormDataContent();

        var fileContent = new StreamContent(picture.OpenReadStream(picture.Size));
        fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(picture.ContentType);

        content.Add(content: fileContent, name: "\"mappicture\"", fileName: picture.Name.WithoutStrangeCharacters());

        var response = await _httpClient.PostAsync($"/administrative/uploadmapimage?organisationID={organisationID}", content);
        if (response.IsSuccessStatusCode)
        {
            return (await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception()).IsSuccess;
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        throw new Exception();
    }


    /// <summary>
    /// Same upload flow as the map image, but the form part is named profilepicture and posted to
    /// uploadorganisationpicture.
    /// </summary>
    public async Task<bool> UploadOrganisationLogoAsync(IBrowserFile picture)
    {
        MultipartFormDataContent content = new MultipartFormDataContent();

        var fileContent = new StreamContent(picture.OpenReadStream(picture.Size));
        fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(picture.ContentType);
        content.Add(content: fileContent, name: "\"profilepicture\"", fileName: picture.Name);

        var response = await _httpClient.PostAsync("/administrative/uploadorganisationpicture", content);
        if (response.IsSuccessStatusCode)
        {
            return (await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception()).IsSuccess;
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        throw new Exception();
    }

    /// <summary>
    /// Targets a given organisation by query string and, like the map overload with an id, passes
    /// the file name through WithoutStrangeCharacters.
    /// </summary>
    public async Task<bool> UploadOrganisationLogoAsync(int organisationID, IBrowserFile picture)
    {
        MultipartFormDataContent content = new MultipartFormDataContent();

        var fileContent = new StreamContent(picture.OpenReadStream(picture.Size));
        fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(picture.ContentType);
        content.Add(content: fileContent, name: "\"profilepicture\"", fileName: picture.Name.WithoutStrangeCharacters());

        var response = await _httpClient.PostAsync($"/administrative/uploadpicture?organisationID={organisationID}", content);
        if (response.IsSuccessStatusCode)
        {
            return (await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception()).IsSuccess;
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            throw new UnauthorizedRequestException();
        }
        throw new Exception();
    }

    /// <summary>
    /// Has no Unauthorized branch, so a 401 reply ends in the plain Exception at the end rather
    /// than UnauthorizedRequestException.
    /// </summary>
    public async Task SendUpgradeRequestAsync(UpgradeRequest model)
    {
        var response = await _httpClient.PostAsJsonAsync("/administrative/sendupgraderequestmail", model);

        if (response.IsSuccessStatusCode)
        {
            return;
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
    /// <summary>
    /// Same shape as SendUpgradeRequestAsync, posting a CallRequest to the sendcallrequestmail
    /// path; a 401 likewise falls through to a plain Exception.
    /// </summary>
    public async Task SendCallRequestAsync(CallRequest model)
    {
        var response = await _httpClient.PostAsJsonAsync("/administrative/sendcallrequestmail", model);

        if (response.IsSuccessStatusCode)
        {
            return;
        }
        if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
        {
            throw new ApiException(await response.Content.ReadFromJsonAsync<ApiResponse>() ?? throw new Exception());
        }
        throw new Exception();
    }
}
