// Stand-in for the package Blazor.Geolocation (not served by a registry; browser geolocation is a
// device): the position shapes the code reads, no more.
namespace Blazor.Geolocation;

public class GeolocationPosition
{
    public GeolocationCoordinates Coords { get; set; } = new();
}

public class GeolocationCoordinates
{
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}
