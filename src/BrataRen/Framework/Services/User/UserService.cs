// Plain stand-in of the outside user/ID service: no platform or advertising IDs are asked for;
// the user ID is a GUID made on first launch and kept in persistence.
using System;
using BrataRen.Framework.Core.Pattern;
using BrataRen.Framework.Core.Pattern.Interface;
using BrataRen.Framework.Services.Database;

namespace BrataRen.Framework.Services.User
{
    public class UserService : AbstractService, IUserService
    {
        private const string PERSISTENCY__USER_ID = "user/id";

        [ServiceDependency(typeof(IPersistencyService))]
        private readonly IPersistencyService persistencyService;

        private string userId;
        private bool isFirstInstall;

        public UserService() : base(null)
        {
        }

        public void Awake()
        {
            userId = persistencyService.GetString(PERSISTENCY__USER_ID, null);
            isFirstInstall = userId == null;
            if (isFirstInstall)
            {
                userId = Guid.NewGuid().ToString();
                persistencyService.SetString(PERSISTENCY__USER_ID, userId, true);
            }
        }

        public void Start() { }

        public void Destroy() { }

        public string GetUserID() { return userId; }

        /// <summary>
        /// No advertising ID exists outside a device.
        /// </summary>
        public string GetIDFA() { return string.Empty; }

        public bool IsFirstInstall() { return isFirstInstall; }

        public string GetDeviceID() { return userId; }
    }
}
