namespace BrataRen.Framework.GGAnalytics.SDK
{
    /// <summary>
    /// One analytics event queued in an IBuffer.
    /// </summary>
    internal class Event
    {
    }
}
