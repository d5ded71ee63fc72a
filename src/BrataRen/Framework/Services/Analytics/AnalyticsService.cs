// Plain stand-in of the outside analytics service: events are recorded in memory and logged,
// never sent anywhere.
using System.Collections.Generic;
using System.Linq;
using BrataRen.Framework.Core.Pattern;

namespace BrataRen.Framework.Services.Analytics
{
    public class AnalyticsService : AbstractService, IAnalyticsService
    {
        /// <summary>
        /// Each entry pairs an event name with the dictionary stored for it, in the order events
        /// were tracked. The list only grows until DestroyAnalyticsData empties it.
        /// </summary>
        private readonly List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

        /// <summary>
        /// Every event tracked since the last DestroyAnalyticsData, oldest first.
        /// </summary>
        public IReadOnlyList<KeyValuePair<string, Dictionary<string, string>>> TrackedEvents
        {
            // Returns the list itself, not a copy, so a reader holding it sees later events and
            // loses old ones on DestroyAnalyticsData.
            get { return trackedEvents; }
        }

        public AnalyticsService() : base(null)
        {
        }

        public void Awake() { }

        public void Start() { }

        public void Destroy() { }

        /// <summary>
        /// Builds the event without tracking it, so PublishEvent can track it later. With amount 5
        /// and {sku=a}, eventData becomes {sku=a, amount=5}. The caller's dictionary stays
        /// unchanged because WithAmount copies it.
        /// </summary>
        public object CreateServerRevenueEvent(string i_implementation, int i_amount, Dictionary<string, string> i_parameters = null)
        {
            return new AnalyticsImplementationEvent
            {
                implementation = i_implementation,
                eventName = "revenue",
                eventData = WithAmount(i_amount, i_parameters)
            };
        }

        /// <summary>
        /// Builds the same data as CreateServerRevenueEvent but tracks it at once under the name
        /// revenue.
        /// </summary>
        public void TrackRevenue(int amount, Dictionary<string, string> parameters = null)
        {
            TrackEvent("revenue", WithAmount(amount, parameters));
        }

        public void TrackEvent(string eventName, Dictionary<string, string> eventData = null)
        {
            // A null eventData becomes an empty dictionary, so every record and log line has data.
            // A non-null one is stored as given, so later changes by the caller show up in
            // TrackedEvents.
            var data = eventData ?? new Dictionary<string, string>();
            trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, data));
            // Logs the name followed by the pairs joined with ", ", for example revenue amount=5,
            // sku=a.
            logger.Info(eventName + " " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
        }

        public void PublishEvent(AnalyticsImplementationEvent e)
        {
            TrackEvent(e.eventName, e.eventData);
        }

        public void DestroyAnalyticsData()
        {
            trackedEvents.Clear();
        }

        /// <summary>
        /// Copies i_parameters, or starts empty when it is null, then sets amount. An amount
        /// already present in the parameters is replaced by i_amount.
        /// </summary>
        private static Dictionary<string, string> WithAmount(int i_amount, Dictionary<string, string> i_parameters)
        {
            var data = i_parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(i_parameters);
            data["amount"] = i_amount.ToString();
            return data;
        }
    }
}
