// Stand-in for Entitas' entity indices: IEntityIndex, EntityIndex<TEntity,TKey> (key -> set of
// entities) and PrimaryEntityIndex<TEntity,TKey> (key -> one entity), fed by a group's events and
// keyed by the component passed with each event (the previous one on replace and removal).
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntityIndex {
        string name { get; }
        void Activate();
        void Deactivate();
    }

    public abstract class AbstractEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {
        protected readonly string _name;
        protected readonly IGroup<TEntity> _group;
        protected readonly Func<TEntity, IComponent, TKey> _getKey;
        readonly GroupChanged<TEntity> _onAdded;
        readonly GroupChanged<TEntity> _onRemoved;

        protected AbstractEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            _name = name;
            _group = group;
            _getKey = getKey;
            _onAdded = (g, entity, index, component) => AddEntity(_getKey(entity, component), entity);
            _onRemoved = (g, entity, index, component) => RemoveEntity(_getKey(entity, component), entity);
        }

        public string name { get { return _name; } }

        /// <summary>Indexes the group's current entities (by the component of a single-index matcher)
        /// and follows its events.</summary>
        public virtual void Activate() {
            _group.OnEntityAdded += _onAdded;
            _group.OnEntityRemoved += _onRemoved;
            var indices = _group.matcher.indices;
            foreach (var entity in _group.GetEntities()) {
                var component = indices.Length == 1 ? entity.GetComponent(indices[0]) : null;
                AddEntity(_getKey(entity, component), entity);
            }
        }

        public virtual void Deactivate() {
            _group.OnEntityAdded -= _onAdded;
            _group.OnEntityRemoved -= _onRemoved;
            Clear();
        }

        protected abstract void AddEntity(TKey key, TEntity entity);
        protected abstract void RemoveEntity(TKey key, TEntity entity);
        protected abstract void Clear();

        public override string ToString() { return _name; }
    }

    public class EntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {
        readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();

        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
            : base(name, group, getKey) {
            Activate();
        }

        /// <summary>The live set for the key (an empty set is created and kept for an unknown key).</summary>
        public HashSet<TEntity> GetEntities(TKey key) {
            HashSet<TEntity> entities;
            if (!_index.TryGetValue(key, out entities)) {
                entities = new HashSet<TEntity>();
                _index.Add(key, entities);
            }
            return entities;
        }

        protected override void AddEntity(TKey key, TEntity entity) {
            if (GetEntities(key).Add(entity)) entity.Retain(this);
        }

        protected override void RemoveEntity(TKey key, TEntity entity) {
            if (GetEntities(key).Remove(entity)) entity.Release(this);
        }

        protected override void Clear() {
            foreach (var entities in _index.Values) {
                foreach (var entity in entities) entity.Release(this);
            }
            _index.Clear();
        }
    }

    public class PrimaryEntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {
        readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
            : base(name, group, getKey) {
            Activate();
        }

        /// <summary>The entity with the key, or null.</summary>
        public TEntity GetEntity(TKey key) {
            TEntity entity;
            _index.TryGetValue(key, out entity);
            return entity;
        }

        protected override void AddEntity(TKey key, TEntity entity) {
            if (_index.ContainsKey(key)) {
                // Entitas throws an EntityIndexException here; this stub throws the base
                // EntitasException.
                throw new EntitasException("Entity for key '" + key + "' already exists!",
                    "Only one entity for a primary key is allowed.");
            }
            _index.Add(key, entity);
            entity.Retain(this);
        }

        /// <summary>
        /// Removes and releases only when the key maps to this very entity; Entitas removes the key
        /// whatever entity it holds.
        /// </summary>
        protected override void RemoveEntity(TKey key, TEntity entity) {
            TEntity existing;
            if (_index.TryGetValue(key, out existing) && existing == entity) {
                _index.Remove(key);
                entity.Release(this);
            }
        }

        protected override void Clear() {
            foreach (var entity in _index.Values) entity.Release(this);
            _index.Clear();
        }
    }
}
