// Plain stand-in of the outside GDPR client service: no consent dialog is shown and no server is
// asked; consent counts as given when the "GDPRClientService" context skips the approval. The privacy
// settings only offer deleting the player's data from the device.
using BrataRen.Framework.Context;
using BrataRen.Framework.Core.App;
using BrataRen.Framework.Core.Pattern;
using UnityEngine;
using UnityEngine.UI;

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

        /// <summary>
        /// Shows the "privacySettings" object: its "deleteDataButton" runs the app's
        /// onDeleteDataFromDevice and its "closeButton" closes it.
        /// </summary>
        public bool ShowPrivacyPolicySettings()
        {
            GameObject settings = new GameObject("privacySettings");
            Button delete = new GameObject("deleteDataButton", typeof(Button)).GetComponent<Button>();
            Button close = new GameObject("closeButton", typeof(Button)).GetComponent<Button>();
            delete.transform.SetParent(settings.transform);
            close.transform.SetParent(settings.transform);
            delete.onClick.AddListener(() =>
            {
                logger.Info("Deleting the player's data from the device");
                GGApp.Config.onDeleteDataFromDevice();
                Object.Destroy(settings);
            });
            close.onClick.AddListener(() => Object.Destroy(settings));
            return true;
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
