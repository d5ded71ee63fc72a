// ReSharper disable once CheckNamespace
namespace BrataRen.Framework.Core
{
    /// <summary>
    /// UNKNWON is 0, so default(GGEnvironment) means unknown.
    /// </summary>
    public enum GGEnvironment
    {
        /// <summary>
        /// Could not determined.
        /// </summary>
        UNKNWON,

        DEVELOPMENT,

        TEST,

        STAGING,

        PRODUCTION,
    }
}
