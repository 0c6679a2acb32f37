namespace ZenvaVan.Shared.Exceptions;

public class UserNotFoundException : Exception
{
    /// <summary>
    /// The given user id becomes the exception's Message.
    /// </summary>
    public UserNotFoundException( string userID ) : base( userID ) { }
    public UserNotFoundException() : base() { }
}
