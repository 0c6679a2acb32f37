/*
 * Wraps the authentication and administrative HTTP routes in typed async calls on an injected
 * HttpClient. Each method sends one request and then maps the response in a shared pattern. On
 * success, a body is read as an ApiResponse envelope and its Value is returned. On failure, 401
 * becomes UnauthorizedRequestException on the routes that check for it, a 400 with a readable
 * ApiResponse body becomes ApiException, and 404 becomes UserNotFoundException on some routes.
 * Every other failure becomes a bare Exception, so callers never receive a null result or a false
 * return.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Exceptions;
using ZenvaVan.Shared.Models.API.Responses.Authentication;
using ZenvaVan.Shared.Models.Authentication.Requests;
using System.Net;
using System.Net.Http.Json;


namespace ZenvaVan.Frontend.Shared.Services
{
    public class HttpUserService : IUserService
    {
        /// <summary>
        /// Relative routes such as "/authentication/login" are resolved against this client's
        /// BaseAddress, so the client must be configured with the API host.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly Blazored.LocalStorage.ILocalStorageService _storage;

        public HttpUserService(HttpClient client, Blazored.LocalStorage.ILocalStorageService storage)
        {
            _httpClient = client;
            _storage = storage;


        }

        /// <summary>
        /// Returns the LoginResponse taken from the envelope's Value; a success status with a null
        /// envelope or null Value throws instead of returning null.
        /// </summary>
        public async Task<LoginResponse> TryLoginAsync(LoginRequest model)
        {
            var response = await _httpClient.PostAsJsonAsync("/authentication/login", model);
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                // The nullable envelope type lets a JSON body of null deserialize without error,
                // and ?.Value then treats a null envelope and a null Value as the same failure.
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<LoginResponse>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                // Only 400 responses are parsed for a structured error; if the body deserializes
                // to null, control falls through to the generic Exception. This route has no 401
                // branch, so a 401 also ends in the generic Exception.
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();
            }
        }

        /// <summary>
        /// Returns true for any 2xx status without reading the body; it never returns false,
        /// because every failure path throws.
        /// </summary>
        public async Task<bool> TryRegisterAsync(RegisterRequest model)
        {
            var response = await _httpClient.PostAsJsonAsync("/authentication/register", model);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    // A 400 body that holds a non-null ApiResponse is surfaced as ApiException so
                    // that callers get the server's structured error rather than a bare Exception.
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();
            }
        }

        public async Task ForgotPasswordAsync(string email)
        {
            // The email is serialized as a bare JSON string body, not wrapped in a request object.
            var response = await _httpClient.PostAsJsonAsync("/authentication/forgotpassword", email);
            // Success needs only a 2xx status; nothing is read back, and the method completes
            // silently.
            if (!response.IsSuccessStatusCode)
            {
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();
            }
        }

        /// <summary>
        /// Any 2xx status counts as success. Apart from a readable 400, every failure, including
        /// 401, ends in the generic Exception.
        /// </summary>
        public async Task ChangePasswordAsync(ChangePasswordRequest model)
        {

            var response = await _httpClient.PostAsJsonAsync("/authentication/changepassword", model);
            if (response.IsSuccessStatusCode)
            {
                return;
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();

            }
        }

        /// <summary>
        /// Returns the LoginResponse from the success envelope, in the same way as TryLoginAsync,
        /// but this route also distinguishes an unauthenticated call.
        /// </summary>
        public async Task<LoginResponse> ChangeUserInfoAsync(ZenvaVan.Shared.Models.API.Requests.UpdateUserInfoRequest model)
        {

            var response = await _httpClient.PostAsJsonAsync("/authentication/changeuserinfo", model);
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<LoginResponse>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                // The 401 check runs before the 400 parse, so a rejected session is reported as
                // UnauthorizedRequestException, which a caller can catch separately from
                // validation errors.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }

                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();

            }
        }

        /// <summary>
        /// This follows the same pattern as ChangePasswordAsync, posting the reset request model;
        /// it has no 401 branch.
        /// </summary>
        public async Task ResetPasswordAsync(ZenvaVan.Shared.Models.API.Requests.ResetPasswordRequest model)
        {

            var response = await _httpClient.PostAsJsonAsync("/authentication/resetpassword", model);
            if (response.IsSuccessStatusCode)
            {
                return;
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();

            }
        }

        /// <summary>
        /// A 2xx response whose envelope or Value is null throws rather than yielding an empty
        /// sequence, so an empty list must arrive from the server as an empty JSON array.
        /// </summary>
        public async Task<IEnumerable<ZenvaVan.Shared.Models.Mappings.PlainUser>> GetUsersAsync()
        {

            var response = await _httpClient.GetAsync("/authentication/getusers");
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<ZenvaVan.Shared.Models.Mappings.PlainUser>>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }

                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();

            }
        }

        public async Task<ZenvaVan.Shared.Models.Mappings.PlainUser> GetUserAsync(string userID)
        {


            // The userID is appended directly as the userid query value.
            var response = await _httpClient.GetAsync("/authentication/getuser?userid=" + userID);
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<ZenvaVan.Shared.Models.Mappings.PlainUser>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }

                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                else if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    // This branch is reached only for 404. Because it hangs off an else, a 400
                    // whose body fails to parse skips it and ends in the generic Exception.
                    throw new UserNotFoundException();
                }
                throw new Exception();

            }
        }


        /// <summary>
        /// Unlike the other void calls, success here also requires non-null Content. The culture
        /// name is posted as a bare JSON string.
        /// </summary>
        public async Task UpdateUserCultureAsync(string cultureString)
        {

            var response = await _httpClient.PostAsJsonAsync("/authentication/updateuserculture", cultureString);
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                return;
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();

            }
        }


        /// <summary>
        /// Returns the culture string from the envelope. 401, 400 and 404 are each mapped to their
        /// own exception type, and a null Value throws.
        /// </summary>
        public async Task<string> GetUserCultureAsync()
        {

            var response = await _httpClient.GetAsync("/authentication/getuserculture");
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<string>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }

                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                else if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new UserNotFoundException();
                }
                throw new Exception();

            }
        }

        /// <summary>
        /// The organisation ID is posted as a bare JSON number. The reply carries a LoginResponse,
        /// which is returned, and a null Value throws.
        /// </summary>
        public async Task<LoginResponse> ChangeUserOrganisationAsync(int organisationID)
        {

            var response = await _httpClient.PostAsJsonAsync("/authentication/changeUserOrganisation", organisationID);
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<LoginResponse>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }


                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();

            }
        }

        public async Task DeleteUserAsync(string userID)
        {

            // This is the only method that uses the DELETE verb; the target user is passed in the
            // query string, and a 2xx status is enough for success.
            var response = await _httpClient.DeleteAsync("/authentication/deleteuser?userid=" + userID);
            if (response.IsSuccessStatusCode)
            {
                return;
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }

                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                else if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new UserNotFoundException();
                }
                throw new Exception();

            }
        }

        /// <summary>
        /// This route lives under /administrative rather than /authentication, yet a 404 is still
        /// mapped to UserNotFoundException, as for the user lookups.
        /// </summary>
        public async Task<IEnumerable<ZenvaVan.Shared.Models.Mappings.PlainOrganisation>> GetOrganisationsAsync()
        {

            var response = await _httpClient.GetAsync("/administrative/getorganisationsforuser");
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var result = (await response.Content.ReadFromJsonAsync<ApiResponse<IEnumerable<ZenvaVan.Shared.Models.Mappings.PlainOrganisation>>?>())?.Value;
                if (result == null)
                {
                    throw new Exception();
                }
                else
                {
                    return result;
                }
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException();
                }

                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                else if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new UserNotFoundException();
                }
                throw new Exception();

            }
        }
        /// <summary>
        /// Mirrors TryRegisterAsync: it returns true on any 2xx and throws on every failure, with
        /// no 401 branch.
        /// </summary>
        public async Task<bool> TryAddUserAsync(ZenvaVan.Shared.Models.Authentication.Requests.AddUserRequest model)
        {
            var response = await _httpClient.PostAsJsonAsync("/authentication/adduser", model);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                {
                    var error = await response.Content.ReadFromJsonAsync<ApiResponse>();
                    if (error != null)
                    {
                        throw new ApiException(error);
                    }
                }
                throw new Exception();
            }
        }
    }
}
