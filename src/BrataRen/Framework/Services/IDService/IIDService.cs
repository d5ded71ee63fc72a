/*
 * Declares the ID service and its constants. Fixed accessors return the framework user ID, the
 * framework device ID, the native device ID and the IDFA. Four platform account IDs each have an
 * Assign method that returns a bool and a matching getter. RegisterIDProvider accepts further
 * IIDProvider sources, and GetID takes a string key of the kind returned by GetIDKey.
 */
namespace BrataRen.Framework.Services.IDService
{
    public interface IIDService : IService
    {
        string GetGarvomexUserID();
        string GetGGDeviceID();

        bool   AssignGameCenterID(string i_gamecenterID);
        string GetGameCenterID();

        bool   AssignGooglePlayID(string i_googleplayID);
        string GetGooglePlayID();

        bool   AssignFacebookID(string i_facebookID);
        string GetFacebookID();

        bool   AssignAmazonID(string i_amazonID);
        string GetAmazonID();

        string GetNativeDeviceID();
        string GetIDFA();

        void RegisterIDProvider(IIDProvider i_idProvider);
        string GetID(string i_idKey);
    }

    public static class IDServiceConsts
    {
        public const string SDK_VERSION = "0.1.0";
        public const string SLUG = "ID";
        public static class Context
        {
            public const string NAME           = "ctx/idservice";
            public const string GG_DEVICE_ID   = "ggdeviceid";
        }

        internal const string PERSISTENCY__ID_MAP = "sttg/id/idmap";

        /// <summary>
        /// Note that ID_TYPES.GG_DEVICE_ID is ggdevice_id while Context.GG_DEVICE_ID is ggdeviceid,
        /// so the two strings are not interchangeable.
        /// </summary>
        public static class ID_TYPES
        {
            public const string GG_DEVICE_ID        = "ggdevice_id";
            public const string APPLE_GAME_CENTER_ID= "apple_gamecenter_id";
            public const string GOOGLE_PLAY_ID      = "google_play_id";
            public const string FACEBOOK_ID         = "facebook_id";
            public const string AMAZON_ID           = "amazon_id";
        }
    }
}
