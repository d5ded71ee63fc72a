using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using UnityEngine;

namespace BrataRen.Prototype
{
    /// <summary>
    /// Gives each new entity with a Prefab its view: a pooled object of that prefab, linked to the
    /// entity, whose IViewController registers its listeners and is shown. The view goes back to
    /// the pool when the entity is destroyed (BaseViewController.OnDestroyed).
    /// </summary>
    public class AddViewSystem : ReactiveSystem<GameEntity>
    {
        public AddViewSystem(GameContext context) : base(context)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Prefab);
        }

        // An entity already marked Destroyed would never hear its Destroyed event, so it gets no view.
        protected override bool Filter(GameEntity entity)
        {
            return entity.hasPrefab && !entity.hasView && !entity.isDestroyed;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity e in entities)
            {
                GameObject go = ObjectPool.GetInstance().GetObject(e.prefab.name);
                IViewController controller = go.GetComponent<IViewController>();
                if (controller == null)
                {
                    Debug.LogError($"Prefab '{e.prefab.name}' has no view controller");
                    ObjectPool.GetInstance().ReturnObject(go);
                    continue;
                }

                go.Link(e);
                controller.RegisterListeners(e);
                e.AddView(controller);
                controller.Show(true);
            }
        }
    }
}
