/*
 * Keys for the options dictionary passed to RequestShow on a GDPR dialog; each key maps to an
 * untyped object value.
 */
namespace BrataRen.Framework.Services.DataPolicy.UI
{
    public enum DialogOptions
    {
        SHOW_WITH_ALLOW_DENY,
        EXISTING_PLAYER_FIRST_TIME_AFTER_WELLEZO,
        SKIP_CONSENT,
        CONFIRMATION_EMAIL,
        SHOW_ENTER_EMAIL_ERROR,
        CONSENT_STATUS,
        CONNECTION_ERROR
    }
}
