// Stand-in for Entitas' IEntity and Entity: components stored by index, removed/replaced components
// pooled per context, events reported to the owning context, retain counting through an IAERC.
using System;
using System.Collections.Generic;
using System.Text;

namespace Entitas {

    public interface IEntity {
        ContextInfo contextInfo { get; }
        int creationIndex { get; }
        bool isEnabled { get; }
        int totalComponents { get; }
        int retainCount { get; }

        void AddComponent(int index, IComponent component);
        void RemoveComponent(int index);
        void ReplaceComponent(int index, IComponent component);
        IComponent GetComponent(int index);
        IComponent[] GetComponents();
        int[] GetComponentIndices();
        bool HasComponent(int index);
        bool HasComponents(int[] indices);
        bool HasAnyComponent(int[] indices);
        void RemoveAllComponents();
        Stack<IComponent> GetComponentPool(int index);
        IComponent CreateComponent(int index, Type type);
        T CreateComponent<T>(int index) where T : new();
        void Destroy();
        void Retain(object owner);
        void Release(object owner);
    }

    /// <summary>What an entity tells the context that created it.</summary>
    internal interface IEntityOwner {
        void OnComponentAddedOrRemoved(Entity entity, int index, IComponent component);
        void OnComponentReplaced(Entity entity, int index, IComponent previous, IComponent replacement);
        void OnEntityDestroyed(Entity entity);
    }

    /// <summary>Base of the generated XEntity classes. Created and initialised by Context.CreateEntity;
    /// a destroyed entity stays a readable object with isEnabled == false and is never handed out again.</summary>
    public class Entity : IEntity {
        ContextInfo _contextInfo;
        int _creationIndex;
        bool _isEnabled;
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        IAERC _aerc;
        IEntityOwner _owner;

        public Entity() { }

        /// <summary>
        /// A null contextInfo stays null in this stub, so ToString gets no name prefix and
        /// ComponentName falls back to the index; Entitas builds a default ContextInfo instead.
        /// </summary>
        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools,
                ContextInfo contextInfo, IAERC aerc, IEntityOwner owner) {
            _creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo;
            _aerc = aerc ?? new SafeAERC(this);
            _owner = owner;
            _isEnabled = true;
        }

        public ContextInfo contextInfo { get { return _contextInfo; } }
        public int creationIndex { get { return _creationIndex; } }
        public bool isEnabled { get { return _isEnabled; } }
        public int totalComponents { get { return _components.Length; } }
        public IAERC aerc { get { return _aerc; } }
        public int retainCount { get { return _aerc.retainCount; } }

        public void AddComponent(int index, IComponent component) {
            if (!_isEnabled) throw Fail("add", index, "The entity is destroyed; check isEnabled first.");
            if (HasComponent(index)) throw Fail("add", index, "The entity already has it; check first or use ReplaceComponent().");
            _components[index] = component;
            if (_owner != null) _owner.OnComponentAddedOrRemoved(this, index, component);
        }

        public void RemoveComponent(int index) {
            if (!_isEnabled) throw Fail("remove", index, "The entity is destroyed; check isEnabled first.");
            if (!HasComponent(index)) throw Fail("remove", index, "The entity does not have it; check first.");
            Replace(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            if (!_isEnabled) throw Fail("replace", index, "The entity is destroyed; check isEnabled first.");
            if (HasComponent(index)) {
                Replace(index, component);
            } else if (component != null) {
                AddComponent(index, component);
            }
        }

        void Replace(int index, IComponent replacement) {
            var previous = _components[index];
            if (replacement != previous) {
                _components[index] = replacement;
                if (_owner != null) {
                    if (replacement != null) {
                        _owner.OnComponentReplaced(this, index, previous, replacement);
                    } else {
                        _owner.OnComponentAddedOrRemoved(this, index, previous);
                    }
                }
                GetComponentPool(index).Push(previous);
            } else if (_owner != null) {
                _owner.OnComponentReplaced(this, index, previous, replacement);
            }
        }

        public IComponent GetComponent(int index) {
            if (!HasComponent(index)) throw Fail("get", index, "The entity does not have it; check first.");
            return _components[index];
        }

        /// <summary>Components in index order; GetComponentIndices gives the matching indices.</summary>
        public IComponent[] GetComponents() {
            var list = new List<IComponent>();
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) list.Add(_components[i]);
            }
            return list.ToArray();
        }

        public int[] GetComponentIndices() {
            var list = new List<int>();
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) list.Add(i);
            }
            return list.ToArray();
        }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        public bool HasComponents(int[] indices) {
            for (int i = 0; i < indices.Length; i++) {
                if (_components[indices[i]] == null) return false;
            }
            return true;
        }

        public bool HasAnyComponent(int[] indices) {
            for (int i = 0; i < indices.Length; i++) {
                if (_components[indices[i]] != null) return true;
            }
            return false;
        }

        /// <summary>Removes every component in index order, each with its removal event.</summary>
        public void RemoveAllComponents() {
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) Replace(i, null);
            }
        }

        public Stack<IComponent> GetComponentPool(int index) {
            var pool = _componentPools[index];
            if (pool == null) {
                pool = new Stack<IComponent>();
                _componentPools[index] = pool;
            }
            return pool;
        }

        public IComponent CreateComponent(int index, Type type) {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public T CreateComponent<T>(int index) where T : new() {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        /// <summary>Removes all components (firing removals, so the entity leaves every group), then
        /// disables the entity and tells its context.</summary>
        public void Destroy() {
            if (!_isEnabled) {
                throw new EntitasException("Cannot destroy " + this + "!", "The entity is already destroyed.");
            }
            RemoveAllComponents();
            _isEnabled = false;
            if (_owner != null) _owner.OnEntityDestroyed(this);
        }

        public void Retain(object owner) { _aerc.Retain(owner); }
        /// <summary>
        /// This stub only lowers the count; Entitas also raises OnEntityReleased when the count
        /// reaches zero, and its context uses that to reuse the entity.
        /// </summary>
        public void Release(object owner) { _aerc.Release(owner); }

        /// <summary>
        /// Always a plain EntitasException, while Entitas throws subclasses such as
        /// EntityIsNotEnabledException and EntityDoesNotHaveComponentException, so a catch for one
        /// of those never matches here.
        /// </summary>
        EntitasException Fail(string action, int index, string hint) {
            return new EntitasException("Cannot " + action + " component '" + ComponentName(index) + "' of " + this + "!", hint);
        }

        string ComponentName(int index) {
            var names = _contextInfo != null ? _contextInfo.componentNames : null;
            return names != null && index >= 0 && index < names.Length ? names[index] : index.ToString();
        }

        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append(_contextInfo != null ? _contextInfo.name : "").Append("Entity_").Append(_creationIndex).Append('(');
            var indices = GetComponentIndices();
            for (int i = 0; i < indices.Length; i++) {
                if (i > 0) sb.Append(", ");
                sb.Append(ComponentName(indices[i]));
            }
            return sb.Append(')').ToString();
        }
    }
}
