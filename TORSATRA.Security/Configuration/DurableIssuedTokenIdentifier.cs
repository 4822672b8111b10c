/*
 * Enumerates the identifiers a durable issued token can be keyed by.
 */
namespace TORSATRA.Security.Configuration
{
    public enum DurableIssuedTokenIdentifier
    {
        SessionID
    };
}
