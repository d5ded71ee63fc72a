// Stand-in for Entitas' code-generation attributes (Entitas.CodeGeneration.Attributes). Here they only
// mark code; nothing reads them except Contexts, which runs its [PostConstructor] methods.
using System;

namespace Entitas.CodeGeneration.Attributes {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum, AllowMultiple = true)]
    public class ContextAttribute : Attribute {
        public readonly string contextName;
        public ContextAttribute(string contextName) { this.contextName = contextName; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum)]
    public class UniqueAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum)]
    public class DontGenerateAttribute : Attribute {
        public readonly bool generateIndex;
        public DontGenerateAttribute(bool generateIndex = true) { this.generateIndex = generateIndex; }
    }

    public enum EventTarget { Any, Self }

    public enum EventType { Added, Removed }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum, AllowMultiple = true)]
    public class EventAttribute : Attribute {
        public readonly EventTarget eventTarget;
        public readonly EventType eventType;
        public readonly int priority;

        /// <summary>Older form: bindToEntity true means Self, false means Any.</summary>
        public EventAttribute(bool bindToEntity, EventType eventType = EventType.Added, int priority = 0)
            : this(bindToEntity ? EventTarget.Self : EventTarget.Any, eventType, priority) {
        }

        public EventAttribute(EventTarget target, EventType eventType = EventType.Added, int priority = 0) {
            eventTarget = target;
            this.eventType = eventType;
            this.priority = priority;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class EntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class PrimaryEntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute { }
}
