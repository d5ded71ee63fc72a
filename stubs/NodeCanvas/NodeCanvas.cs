// Stand-in for NodeCanvas (NodeCanvas.Framework) and ParadoxNotion(.Design): only what the tree's five
// condition tasks (src/NodeCanvas/Tasks/Conditions) use, plus the graph's side of a condition: Enable,
// Check (OnCheck, or a value given by YieldReturn, which holds for the frame it was given in and the next
// check in the following frame) and SendEvent, which calls the methods a task names in [EventReceiver].
using System;
using System.Reflection;
using UnityEngine;

namespace ParadoxNotion
{
    public class EventData
    {
        public string name;
        public object value { get; }
        public EventData(string name, object value = null) { this.name = name; this.value = value; }
    }
}

namespace ParadoxNotion.Design
{
    [AttributeUsage(AttributeTargets.Class)] public class CategoryAttribute : Attribute { public CategoryAttribute(string category) { } }
    [AttributeUsage(AttributeTargets.Class)] public class DescriptionAttribute : Attribute { public DescriptionAttribute(string description) { } }
    [AttributeUsage(AttributeTargets.All)] public class NameAttribute : Attribute { public NameAttribute(string name) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RequiredFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class EventReceiverAttribute : Attribute
    {
        public readonly string[] eventMessages;
        public EventReceiverAttribute(params string[] eventMessages) { this.eventMessages = eventMessages; }
    }
}

namespace NodeCanvas.Framework
{
    public class GraphOwner : MonoBehaviour { }

    public class BBParameter<T>
    {
        public T value { get; set; }
        public BBParameter() { }
        public BBParameter(T value) { this.value = value; }
        public static implicit operator BBParameter<T>(T value) { return new BBParameter<T>(value); }
        public override string ToString() { return value == null ? "NULL" : value.ToString(); }
    }

    public abstract class Task
    {
        protected virtual string info { get { return GetType().Name; } }
        public string summaryInfo { get { return info; } }
    }

    public abstract class ConditionTask : Task
    {
        int yieldFrame = -2;
        bool yieldValue;
        protected bool isActive { get; private set; }

        protected virtual bool OnCheck() { return true; }
        protected virtual void OnEnable() { }
        protected void YieldReturn(bool value) { yieldValue = value; yieldFrame = Time.frameCount; }

        public void Enable() { if (isActive) return; isActive = true; OnEnable(); }
        public bool Check()
        {
            if (Time.frameCount - yieldFrame <= 1) { yieldFrame = -2; return yieldValue; }
            return OnCheck();
        }
        // The graph's event routing: invokes each [EventReceiver] method of this task with the event.
        public void SendEvent(ParadoxNotion.EventData e)
        {
            var r = (ParadoxNotion.Design.EventReceiverAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ParadoxNotion.Design.EventReceiverAttribute));
            if (r == null) return;
            foreach (string m in r.eventMessages)
                GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(ParadoxNotion.EventData) }, null)?.Invoke(this, new object[] { e });
        }
    }

    public abstract class ConditionTask<T> : ConditionTask where T : class { }
}
