// ReSharper disable once CheckNamespace
namespace BrataRen.Framework.Core
{
    /// <summary>
    /// DEBUG is 0, so a field that is never set reads as DEBUG.
    /// </summary>
    public enum GGMode
    {
        /// <summary>
        /// For running mode
        /// </summary>
        DEBUG,

        /// <summary>
        /// For running mode
        /// </summary>
        PRODUCTION,

        /// <summary>
        /// For running mode
        /// </summary>
        PRODUCTION_DEBUG
    }
}
