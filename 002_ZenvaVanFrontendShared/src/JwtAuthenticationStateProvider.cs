/*
 * Builds the Blazor authentication state from a JWT kept in local storage under "access_token".
 * The token's claims become a "Bearer" identity, and with no stored token an empty,
 * unauthenticated principal is returned. Each call also raises the state-changed notification with
 * the result it returns.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Threading.Tasks;

namespace ZenvaVan.Frontend.Shared;
public class JwtAuthenticationStateProvider : AuthenticationStateProvider
{
    private readonly ILocalStorageService _storage;

    public JwtAuthenticationStateProvider(ILocalStorageService storage)
    {
        _storage = storage;
    }

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {

        var authState = new AuthenticationState(new ClaimsPrincipal());
        // Check if the token exists
        if (await _storage.ContainKeyAsync("access_token"))
        {
            var token = await _storage.GetItemAsStringAsync("access_token");
            // Create ClaimsPrincipal
            var user = new ClaimsPrincipal(new ClaimsIdentity(new JwtSecurityTokenHandler().ReadJwtToken(token).Claims, "Bearer"));

            authState = new AuthenticationState(user);
            NotifyAuthenticationStateChanged(Task.FromResult(authState));
            return authState;
        }


        NotifyAuthenticationStateChanged(Task.FromResult(authState));
        return authState;
    }
}
