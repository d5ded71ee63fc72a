// Stand-in for Entitas' collectors: ICollector, ICollector<T>, Collector<T>, TriggerOnEvent<T> and the
// CreateCollector / Added() / Removed() / SingleEntity() extensions. A collector gathers (as a set)
// the entities its groups report until cleared.
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface ICollector {
        int count { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
        IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity;
    }

    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity {
        HashSet<TEntity> collectedEntities { get; }
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {
        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();
        readonly IGroup<TEntity>[] _groups;
        readonly GroupEvent[] _groupEvents;
        readonly GroupChanged<TEntity> _addEntity;

        public Collector(IGroup<TEntity> group, GroupEvent groupEvent)
            : this(new[] { group }, new[] { groupEvent }) {
        }

        /// <summary>Active from creation.</summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
            // Unlike Entitas, which throws a CollectorException when groups and groupEvents differ
            // in length, this stub does not check; a shorter groupEvents array then fails in
            // Activate with an index error.
            _groups = groups;
            _groupEvents = groupEvents;
            _addEntity = AddEntity;
            Activate();
        }

        public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }
        public int count { get { return _collectedEntities.Count; } }

        public void Activate() {
            Unsubscribe();
            for (int i = 0; i < _groups.Length; i++) {
                var group = _groups[i];
                var groupEvent = _groupEvents[i];
                if (groupEvent == GroupEvent.Added || groupEvent == GroupEvent.AddedOrRemoved) group.OnEntityAdded += _addEntity;
                if (groupEvent == GroupEvent.Removed || groupEvent == GroupEvent.AddedOrRemoved) group.OnEntityRemoved += _addEntity;
            }
        }

        /// <summary>Stops collecting and clears what was collected.</summary>
        public void Deactivate() {
            Unsubscribe();
            ClearCollectedEntities();
        }

        void Unsubscribe() {
            for (int i = 0; i < _groups.Length; i++) {
                _groups[i].OnEntityAdded -= _addEntity;
                _groups[i].OnEntityRemoved -= _addEntity;
            }
        }

        /// <summary>A snapshot of the collected entities cast to TCast.</summary>
        public IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity {
            return _collectedEntities.Cast<TCast>().ToArray();
        }

        public void ClearCollectedEntities() {
            foreach (var entity in _collectedEntities) entity.Release(this);
            _collectedEntities.Clear();
        }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            if (_collectedEntities.Add(entity)) entity.Retain(this);
        }

        public override string ToString() {
            return "Collector(" + string.Join(", ", _groups.Select(g => g.ToString())) + ")";
        }
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }

        public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
        }
    }

    public static class ContextExtension {
        /// <summary>Collects entities entering the matcher's group or having a watched component replaced.</summary>
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher)
            where TEntity : class, IEntity {
            return context.CreateCollector(new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added));
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers)
            where TEntity : class, IEntity {
            var groups = new IGroup<TEntity>[triggers.Length];
            var groupEvents = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++) {
                groups[i] = context.GetGroup(triggers[i].matcher);
                groupEvents[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, groupEvents);
        }
    }

    public static class CollectionExtension {
        /// <summary>The one element; throws unless the collection holds exactly one.</summary>
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection) where TEntity : IEntity {
            if (collection.Count != 1) {
                throw new EntitasException("Expected exactly one entity in collection but found " + collection.Count + "!",
                    "Use collection.SingleEntity() only when you are sure that there is exactly one entity.");
            }
            foreach (var entity in collection) return entity;
            return default(TEntity);
        }
    }
}
