namespace BrataRen.Framework.GGAnalytics.SDK
{
    /// <summary>
    /// Log mode of the application
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Debug mode
        /// </summary>
        DEBUG,

        /// <summary>
        /// Production mode
        /// </summary>
        PROD
    }
}
