// Stand-in for Entitas' ReactiveSystem<T> and Systems: a reactive system runs on what its collector
// gathered; Systems runs its children's Initialize/Execute/Cleanup/TearDown in insertion order.
using System.Collections.Generic;

namespace Entitas {

    /// <summary>
    /// Unlike Entitas' ReactiveSystem, this one has no Activate, Deactivate or Clear and no
    /// constructor that takes a collector, so its collector can't be paused or emptied through the
    /// system.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        /// <summary>Builds the trigger once, through GetTrigger.</summary>
        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        /// <summary>Takes the collected entities that pass Filter now, clears the collector and calls
        /// Execute(list) when at least one passed.</summary>
        public void Execute() {
            if (_collector.count == 0) return;
            foreach (var entity in _collector.collectedEntities) {
                if (Filter(entity)) {
                    entity.Retain(this);
                    _buffer.Add(entity);
                }
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try {
                Execute(_buffer);
            } finally {
                for (int i = 0; i < _buffer.Count; i++) _buffer[i].Release(this);
                _buffer.Clear();
            }
        }

        public override string ToString() { return "ReactiveSystem(" + GetType().Name + ")"; }
    }

    /// <summary>A system group; nested Systems take part in all four phases.</summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {
        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems() { }

        public virtual Systems Add(ISystem system) {
            var initializeSystem = system as IInitializeSystem;
            if (initializeSystem != null) _initializeSystems.Add(initializeSystem);
            var executeSystem = system as IExecuteSystem;
            if (executeSystem != null) _executeSystems.Add(executeSystem);
            var cleanupSystem = system as ICleanupSystem;
            if (cleanupSystem != null) _cleanupSystems.Add(cleanupSystem);
            var tearDownSystem = system as ITearDownSystem;
            if (tearDownSystem != null) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public virtual void Initialize() {
            for (int i = 0; i < _initializeSystems.Count; i++) _initializeSystems[i].Initialize();
        }

        public virtual void Execute() {
            for (int i = 0; i < _executeSystems.Count; i++) _executeSystems[i].Execute();
        }

        public virtual void Cleanup() {
            for (int i = 0; i < _cleanupSystems.Count; i++) _cleanupSystems[i].Cleanup();
        }

        public virtual void TearDown() {
            for (int i = 0; i < _tearDownSystems.Count; i++) _tearDownSystems[i].TearDown();
        }
    }
}
