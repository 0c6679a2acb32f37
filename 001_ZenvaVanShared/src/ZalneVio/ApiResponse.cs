namespace ZalneVio.Shared.Models;

/// <summary>
/// The API's uniform response envelope: {"isSuccess":..,"message":..}.
/// </summary>
public class ApiResponse
{
    public bool IsSuccess { get; set; }
    public string Message { get; set; } = string.Empty;
}

/// <summary>
/// The envelope with a payload in "value".
/// </summary>
public class ApiResponse<T> : ApiResponse
{
    public T Value { get; set; } = default!;
}
