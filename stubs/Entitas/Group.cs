// Stand-in for Entitas' IGroup, IGroup<T>, Group<T>, GroupEvent and the group change events: the
// entities of a context that match a matcher, kept up to date by the context as components change.
using System.Collections;
using System.Collections.Generic;

namespace Entitas {

    public enum GroupEvent { Added, Removed, AddedOrRemoved }

    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        where TEntity : class, IEntity;

    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        where TEntity : class, IEntity;

    public interface IGroup {
        int count { get; }
    }

    public interface IGroup<TEntity> : IGroup, IEnumerable<TEntity> where TEntity : class, IEntity {
        /// <summary>Entity entered the group, or had the watched component replaced (new component).</summary>
        event GroupChanged<TEntity> OnEntityAdded;
        /// <summary>Entity left the group, or had the watched component replaced (previous component).</summary>
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;

        IMatcher<TEntity> matcher { get; }
        bool ContainsEntity(TEntity entity);
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();

        public Group(IMatcher<TEntity> matcher) { _matcher = matcher; }

        public int count { get { return _entities.Count; } }
        public IMatcher<TEntity> matcher { get { return _matcher; } }

        /// <summary>Adds or removes without events (used when a new group is filled).</summary>
        public void HandleEntitySilently(TEntity entity) {
            if (_matcher.Matches(entity)) {
                if (_entities.Add(entity)) entity.Retain(this);
            } else if (_entities.Remove(entity)) {
                entity.Release(this);
            }
        }

        /// <summary>After a component was added or removed: join or leave, with events.</summary>
        public void HandleEntity(TEntity entity, int index, IComponent component) {
            if (_matcher.Matches(entity)) {
                if (_entities.Add(entity)) {
                    entity.Retain(this);
                    if (OnEntityAdded != null) OnEntityAdded(this, entity, index, component);
                }
            } else if (_entities.Remove(entity)) {
                if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, component);
                entity.Release(this);
            }
        }

        /// <summary>After a component was replaced: a member reports removed(previous), added(new), updated.</summary>
        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
            if (_entities.Contains(entity)) {
                if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
                if (OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
                if (OnEntityUpdated != null) OnEntityUpdated(this, entity, index, previousComponent, newComponent);
            }
        }

        public bool ContainsEntity(TEntity entity) {
            return _entities.Contains(entity);
        }

        /// <summary>A fresh snapshot; safe to keep, change or destroy entities while walking it.</summary>
        public TEntity[] GetEntities() {
            var entities = new TEntity[_entities.Count];
            _entities.CopyTo(entities);
            return entities;
        }

        /// <summary>Null when empty; throws when more than one entity matches.</summary>
        public TEntity GetSingleEntity() {
            if (_entities.Count == 0) return null;
            if (_entities.Count > 1) {
                throw new EntitasException("Cannot get the single entity from " + this + "!\nGroup contains " + _entities.Count + " entities:",
                    string.Join("\n", (object[])GetEntities()));
            }
            foreach (var entity in _entities) return entity;
            return null;
        }

        /// <summary>Live enumeration: membership of this group must not change meanwhile.</summary>
        public IEnumerator<TEntity> GetEnumerator() { return _entities.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return "Group(" + _matcher + ")"; }
    }

    public static class GroupExtension {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IGroup<TEntity> group, GroupEvent groupEvent = GroupEvent.Added)
            where TEntity : class, IEntity {
            return new Collector<TEntity>(group, groupEvent);
        }
    }
}
