// ReSharper disable once CheckNamespace
namespace BrataRen.Framework.Core
{
    /// <summary>
    /// UNKNOWN is 0, so default(GGPlatform) means the platform was not determined.
    /// </summary>
    public enum GGPlatform
    {
        /// <summary>
        /// Could not determined.
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// Unity Editor Running Mode
        /// </summary>
        UNITY_EDITOR,

        /// <summary>
        /// App Store Running Mode
        /// </summary>
        IOS,

        /// <summary>
        /// Android Running Mode
        /// </summary>
        ANDROID,

        /// <summary>
        /// Amazon Running Mode
        /// </summary>
        AMAZON
    }
}
