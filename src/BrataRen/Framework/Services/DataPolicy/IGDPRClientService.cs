/*
 * Public GDPR service view: show privacy settings, read the consent status, override the rollback
 * time scale and check for an EEA user.
 */
namespace BrataRen.Framework.Services.DataPolicy
{
    public interface IGDPRClientService : IService
    {
        bool ShowPrivacyPolicySettings();
        ConsentStatus GetConsentStatus();
        void OverrideRollbackTimeScaleValue(float i_rollbackValue);
        bool IsEEAUser();
    }
}
