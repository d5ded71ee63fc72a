/*
 * Two NodeCanvas condition tasks that turn a received custom event into a one-frame true. Their
 * OnCheck always returns false, so true can only come from OnCustomEvent calling YieldReturn(true)
 * while the task is active and the event name matches. CheckEvent needs only the name;
 * CheckEventValue<T> also needs the event's value to equal a set value.
 */
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks.Conditions
{
    /// <summary>
    /// This string matches the handler's method name below, so rename both together.
    /// </summary>
    [EventReceiver("OnCustomEvent")]
    [Category("✫ Utility")]
    [Description("Check if an event is received and return true for one frame")]
    public class CheckEvent : ConditionTask<GraphOwner>
    {
        [RequiredField]
        public BBParameter<string> eventName;

        protected override string info
        {
            get { return string.Format("[{0}]", eventName.ToString()); }
        }

        protected override bool OnCheck()
        {
            return false;
        }

        public void OnCustomEvent(EventData receivedEvent)
        {
            // Names are compared after ToUpper, so an event named attack matches eventName ATTACK.
            if (isActive && receivedEvent.name.ToUpper() == eventName.value.ToUpper())
                YieldReturn(true);
        }
    }

    [EventReceiver("OnCustomEvent")]
    [Category("✫ Utility")]
    [Description("Check if an event is received and it's value is equal to specified value, then return true for one frame")]
    public class CheckEventValue<T> : ConditionTask<GraphOwner>
    {
        [RequiredField]
        public BBParameter<string> eventName;
        [Name("Compare Value To")]
        public BBParameter<T> value;

        protected override string info
        {
            get { return string.Format("Event [{0}].value == {1}", eventName, value); }
        }

        protected override bool OnCheck()
        {
            return false;
        }

        public void OnCustomEvent(EventData receivedEvent)
        {
            if (isActive && receivedEvent.name.ToUpper() == eventName.value.ToUpper())
            {
                var val = receivedEvent.value;
                // object.Equals is true when both are null or when the first accepts the second,
                // so a boxed int 5 never equals a float 5.
                if (object.Equals(val, value.value))
                    YieldReturn(true);
            }
        }
    }
}
