/*
 * Exception that records which organisation lookup failed in OrgInfo, built from a ready
 * IdAndIdentifier, a numeric id, or a string identifier. No message is passed to the base
 * Exception, so details live only in OrgInfo.
 */
#nullable disable
using ZalneVio.Backend.Shared.Models;

namespace ZenvaVan.Shared.Exceptions;

public class OrganisationNotFoundException : Exception
{
    #region -- Public Properties --

    public IdAndIdentifier OrgInfo
    {
        get; set;
    }

    #endregion

    #region -- Constructors --

    public OrganisationNotFoundException( IdAndIdentifier idAndIdentifier )
    {
        this.OrgInfo = idAndIdentifier;
    }

    public OrganisationNotFoundException( int orgID )
    {
        this.OrgInfo = new IdAndIdentifier( orgID );
    }

    /// <summary>
    /// The id slot is left null, so only the identifier is recorded.
    /// </summary>
    public OrganisationNotFoundException( string identifier )
    {
        this.OrgInfo = new IdAndIdentifier( null, identifier );
    }

    #endregion
}
