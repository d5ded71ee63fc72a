using System.Collections.Generic;

namespace BrataRen.Framework.Core.EventSystem
{
    /// <summary>
    /// Listener of a named event; the payload is never null.
    /// </summary>
    public delegate void GGEventHandler(string i_eventType, Dictionary<string, object> i_payload);

    /// <summary>
    /// Named events with string-keyed payloads. Listeners run in the order they were added.
    /// </summary>
    public static class EventDispatcher
    {
        private class Listener
        {
            public GGEventHandler handler;
            public EnumDispatchType dispatchType;
        }

        private static readonly Dictionary<string, List<Listener>> listeners = new Dictionary<string, List<Listener>>();

        /// <summary>
        /// With i_once set the listener is removed before the first dispatch reaches it (ONCE);
        /// otherwise it hears every dispatch until removed (CONTINIOUS).
        /// </summary>
        public static void AddEventListener(string i_eventType, GGEventHandler i_handler, bool i_once = false)
        {
            if (!listeners.TryGetValue(i_eventType, out List<Listener> list))
            {
                list = new List<Listener>();
                listeners.Add(i_eventType, list);
            }
            list.Add(new Listener
            {
                handler = i_handler,
                dispatchType = i_once ? EnumDispatchType.ONCE : EnumDispatchType.CONTINIOUS
            });
        }

        /// <summary>
        /// Removes the first registration of the handler; a handler that is not registered is
        /// ignored.
        /// </summary>
        public static void RemoveEventListener(string i_eventType, GGEventHandler i_handler)
        {
            if (listeners.TryGetValue(i_eventType, out List<Listener> list))
            {
                int index = list.FindIndex(l => l.handler == i_handler);
                if (index >= 0)
                {
                    list.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Calls the listeners registered when the dispatch starts; one removed by an earlier
        /// listener during the dispatch is skipped.
        /// </summary>
        public static void DispatchEvent(string i_eventType, Dictionary<string, object> i_payload = null)
        {
            if (!listeners.TryGetValue(i_eventType, out List<Listener> list))
            {
                return;
            }

            Dictionary<string, object> payload = i_payload ?? new Dictionary<string, object>();
            foreach (Listener listener in list.ToArray())
            {
                if (!list.Contains(listener))
                {
                    continue;
                }
                if (listener.dispatchType == EnumDispatchType.ONCE)
                {
                    list.Remove(listener);
                }
                listener.handler(i_eventType, payload);
            }
        }
    }
}
