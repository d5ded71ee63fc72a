// Stand-in for Entitas' IContext, IContext<T> and Context<T>: creates and numbers entities, keeps
// groups cached by matcher and updates them synchronously, holds entity indices.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IContext {
        ContextInfo contextInfo { get; }
        int totalComponents { get; }
        int count { get; }
        void Reset();
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity {
        TEntity CreateEntity();
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public class Context<TEntity> : IContext<TEntity>, IEntityOwner where TEntity : Entity, new() {
        readonly int _totalComponents;
        readonly int _startCreationIndex;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        int _creationIndex;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory) {
            // Entitas throws when contextInfo's component names do not match totalComponents and
            // builds a default info when it is null; this stub checks nothing and keeps a null
            // contextInfo.
            _totalComponents = totalComponents;
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            _contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public ContextInfo contextInfo { get { return _contextInfo; } }
        public int totalComponents { get { return _totalComponents; } }
        public int count { get { return _entities.Count; } }

        public TEntity CreateEntity() {
            // Always builds a new entity; Entitas instead reuses destroyed entities from a pool
            // and raises OnEntityCreated, which this stub neither does nor exposes.
            var entity = new TEntity();
            entity.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo,
                _aercFactory != null ? _aercFactory(entity) : null, this);
            _entities.Add(entity);
            entity.Retain(this);
            return entity;
        }

        /// <summary>Live entities in creation order (a snapshot).</summary>
        public TEntity[] GetEntities() {
            var entities = new TEntity[_entities.Count];
            _entities.CopyTo(entities);
            return entities;
        }

        public TEntity[] GetEntities(IMatcher<TEntity> matcher) {
            return GetGroup(matcher).GetEntities();
        }

        /// <summary>Structurally equal matchers share one group, filled from the live entities once.</summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            Group<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in _entities) {
                    group.HandleEntitySilently(entity);
                }
                _groups.Add(matcher, group);
                var indices = matcher.indices;
                for (int i = 0; i < indices.Length; i++) {
                    var list = _groupsForIndex[indices[i]];
                    if (list == null) {
                        list = new List<Group<TEntity>>();
                        _groupsForIndex[indices[i]] = list;
                    }
                    list.Add(group);
                }
            }
            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) {
            if (_entityIndices.ContainsKey(entityIndex.name)) {
                throw new EntitasException("Cannot add EntityIndex '" + entityIndex.name + "' to context '" + this + "'!",
                    "An EntityIndex with this name has already been added.");
            }
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            IEntityIndex entityIndex;
            if (!_entityIndices.TryGetValue(name, out entityIndex)) {
                throw new EntitasException("Cannot get EntityIndex '" + name + "' from context '" + this + "'!",
                    "No EntityIndex with this name has been added.");
            }
            return entityIndex;
        }

        /// <summary>Destroys every entity (groups, collectors and indices see the removals), then
        /// numbers new entities from the start index again.</summary>
        public void Reset() {
            DestroyAllEntities();
            _creationIndex = _startCreationIndex;
        }

        public void DestroyAllEntities() {
            foreach (var entity in GetEntities()) {
                if (entity.isEnabled) entity.Destroy();
            }
            // Entitas throws ContextStillHasRetainedEntitiesException here if destroyed entities
            // are still retained; this stub clears without checking.
            _entities.Clear();
        }

        void IEntityOwner.OnComponentAddedOrRemoved(Entity entity, int index, IComponent component) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)entity;
            for (int i = 0; i < groups.Count; i++) {
                groups[i].HandleEntity(tEntity, index, component);
            }
        }

        void IEntityOwner.OnComponentReplaced(Entity entity, int index, IComponent previous, IComponent replacement) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)entity;
            for (int i = 0; i < groups.Count; i++) {
                groups[i].UpdateEntity(tEntity, index, previous, replacement);
            }
        }

        void IEntityOwner.OnEntityDestroyed(Entity entity) {
            // An entity this context does not hold is ignored here, whereas Entitas throws
            // ContextDoesNotContainEntityException.
            if (_entities.Remove((TEntity)entity)) {
                entity.Release(this);
            }
        }

        public override string ToString() {
            return _contextInfo != null ? _contextInfo.name : GetType().Name;
        }
    }
}
