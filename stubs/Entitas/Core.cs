// Stand-in for the Entitas runtime's basic types: IComponent, the system interfaces, IAERC/SafeAERC,
// ContextInfo, EntitasException and IContexts.
using System;
using System.Collections.Generic;

namespace Entitas {

    /// <summary>Marker for component classes (public fields, parameterless ctor).</summary>
    public interface IComponent { }

    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }
    public interface ITearDownSystem : ISystem { void TearDown(); }

    /// <summary>Automatic entity reference counting: who keeps an entity.</summary>
    public interface IAERC {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    /// <summary>Counts owners by identity; retaining twice by one owner or releasing through an
    /// owner that never retained throws.</summary>
    public sealed class SafeAERC : IAERC {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity) { _entity = entity; }

        public int retainCount { get { return _owners.Count; } }
        public HashSet<object> owners { get { return _owners; } }

        public void Retain(object owner) {
            if (!_owners.Add(owner)) {
                throw new EntitasException("Entity is already retained by " + owner + "!", "The owner must release the entity (" + _entity + ") before retaining it again.");
            }
        }

        public void Release(object owner) {
            if (!_owners.Remove(owner)) {
                throw new EntitasException("Entity is not retained by " + owner + "!", "An owner can only release an entity (" + _entity + ") it retained.");
            }
        }
    }

    /// <summary>Name and component table of a context, shared by its entities.</summary>
    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    public class EntitasException : Exception {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message) {
        }
    }

    public interface IContexts {
        IContext[] allContexts { get; }
    }
}
