using System.Collections.Generic;

namespace BrataRen.Framework.Services.Analytics
{
    /// <summary>
    /// An event meant for one analytics implementation.
    /// </summary>
    public class AnalyticsImplementationEvent
    {
        public string implementation;
        public string eventName;
        public Dictionary<string, string> eventData;
    }
}
