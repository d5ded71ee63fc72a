// Plain stand-in of the outside GDPR client service: no consent dialog is shown and no server is
// asked; consent counts as given when the "GDPRClientService" context skips the approval.
using BrataRen.Framework.Context;
using BrataRen.Framework.Core.Pattern;

namespace BrataRen.Framework.Services.DataPolicy
{
    public class GDPRClientService : AbstractService, IGDPRClientService
    {
        public GDPRClientService() : base(null)
        {
        }

        public void Awake() { }

        public void Start() { }

        public void Destroy() { }

        public bool ShowPrivacyPolicySettings()
        {
            logger.Info("Privacy policy settings requested; no dialog exists here");
            return false;
        }

        public ConsentStatus GetConsentStatus()
        {
            return ContextBuilder.GetData(GDPRClientServiceConsts.Context.NAME, GDPRClientServiceConsts.Context.KEY__SKIP_CONSENT_APPROVAL, false)
                ? ConsentStatus.ACCEPT : ConsentStatus.NO_RESPONSE;
        }

        public void OverrideRollbackTimeScaleValue(float i_rollbackValue)
        {
            ContextBuilder.Create()
                .BeginContext(GDPRClientServiceConsts.Context.NAME)
                .PutData(GDPRClientServiceConsts.Context.KEY__ROLLBACK_TIME_SCALE_VALUE, i_rollbackValue)
                .EndContext();
        }

        /// <summary>
        /// No location lookup is made, so the user is not known to be in the EEA.
        /// </summary>
        public bool IsEEAUser()
        {
            return false;
        }
    }
}
