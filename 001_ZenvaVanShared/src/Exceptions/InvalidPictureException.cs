/*
 * Exception with no state, identified by type rather than by message.
 */
namespace ZenvaVan.Shared.Exceptions;

public class InvalidPictureException : Exception
{
    public InvalidPictureException() : base() { }
}
