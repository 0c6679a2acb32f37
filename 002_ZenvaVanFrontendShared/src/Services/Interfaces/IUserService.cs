/*
 * Declares asynchronous user and account operations: login, registration, password recovery, reset
 * and change, user info and culture updates, user listing and lookup, organisation listing and
 * switching, and adding and deleting users.
 */
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.API.Responses.Authentication;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Frontend.Shared.Services.Interfaces
{
    public interface IUserService
    {
        Task<LoginResponse> TryLoginAsync(LoginRequest model);
        Task<bool> TryRegisterAsync(RegisterRequest model);
        Task ForgotPasswordAsync(string email);
        Task ChangePasswordAsync(ChangePasswordRequest model);
        /// <summary>
        /// Like TryLoginAsync, both this and ChangeUserOrganisationAsync return a LoginResponse, so
        /// callers receive login data again after these changes.
        /// </summary>
        Task<LoginResponse> ChangeUserInfoAsync(UpdateUserInfoRequest model);
        Task ResetPasswordAsync(ResetPasswordRequest model);
        Task UpdateUserCultureAsync(string cultureString);
        Task<string> GetUserCultureAsync();
        Task<IEnumerable<PlainUser>> GetUsersAsync();
        Task<PlainUser> GetUserAsync(string userID);
        Task<IEnumerable<PlainOrganisation>> GetOrganisationsAsync();
        Task<LoginResponse> ChangeUserOrganisationAsync(int organisationID);
        Task DeleteUserAsync(string userID);
        Task<bool> TryAddUserAsync(AddUserRequest model);
    }
}
