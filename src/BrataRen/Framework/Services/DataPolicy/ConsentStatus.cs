/*
 * The user's consent answer: no response yet, accepted or denied.
 */
namespace BrataRen.Framework.Services.DataPolicy
{
    public enum ConsentStatus
    {
        NO_RESPONSE,
        ACCEPT,
        DENY
    }
}
