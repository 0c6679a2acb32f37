/*
 * Marker exception carrying no data; the constructor only calls the base.
 */
#nullable disable
namespace ZenvaVan.Shared.Exceptions;

public class MapInfoNotFoundException : Exception
{
    public MapInfoNotFoundException() : base() { }
}
