using System;
using BrataRen.Framework.Services.ABTest;
using BrataRen.Framework.Services.DataPolicy;

namespace BrataRen.Framework.Core.App
{
    /// <summary>
    /// The app's name and the callbacks the framework calls back into the game with.
    /// </summary>
    public class GGAppConfig
    {
        public readonly string appName;
        public readonly Action<ABTestInstanceData> onABRegisterSuccess;
        public readonly Action<int, string> onABRegisterFail;
        public readonly Action<string, string> onABUserExitTest;
        public readonly Action onABTestBootFlowCompleted;
        /// <summary>
        /// Removes the player's data from the device (the GDPR "delete my data" request).
        /// </summary>
        public readonly GDPRClientServiceConsts.DeleteDataFromDevice onDeleteDataFromDevice;

        public GGAppConfig(
            string appName,
            Action<ABTestInstanceData> onABRegisterSuccess,
            Action<int, string> onABRegisterFail,
            Action<string, string> onABUserExitTest,
            Action onABTestBootFlowCompleted,
            GDPRClientServiceConsts.DeleteDataFromDevice onDeleteDataFromDevice)
        {
            this.appName = appName;
            this.onABRegisterSuccess = onABRegisterSuccess;
            this.onABRegisterFail = onABRegisterFail;
            this.onABUserExitTest = onABUserExitTest;
            this.onABTestBootFlowCompleted = onABTestBootFlowCompleted;
            this.onDeleteDataFromDevice = onDeleteDataFromDevice;
        }
    }
}
