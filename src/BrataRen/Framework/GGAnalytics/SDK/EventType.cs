namespace BrataRen.Framework.GGAnalytics.SDK
{
    /// <summary>
    /// The available types of event that a server event can be
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Event created at the first start of the application
        /// </summary>
        INSTALL,

        /// <summary>
        /// Event created when a user is informed to the GG Backend
        /// </summary>
        LOGIN,

        /// <summary>
        /// An event to track something
        /// </summary>
        EVENT,

        /// <summary>
        /// An event to track income
        /// </summary>
        REVENUE,

        /// <summary>
        /// Serer events are events that measure server based values (i.e. Revenue) to send to third party tracking services.
        /// </summary>
        SERVER_REVENUE
    }
}
