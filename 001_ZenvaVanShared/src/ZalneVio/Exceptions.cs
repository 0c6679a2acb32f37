using ZalneVio.Shared.Models;

namespace ZalneVio.Shared.Exceptions;

/// <summary>
/// A refused request (HTTP 400); Response carries the API's message.
/// </summary>
public class ApiException : Exception
{
    public ApiResponse Response { get; }

    public ApiException(ApiResponse response) : base(response?.Message)
    {
        Response = response ?? new ApiResponse();
    }
}

/// <summary>
/// A request without a valid sign-in (HTTP 401).
/// </summary>
public class UnauthorizedRequestException : Exception
{
}
