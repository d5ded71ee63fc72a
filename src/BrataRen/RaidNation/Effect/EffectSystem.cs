/*
 * Base for each effect type: a subclass names its type's matcher and overrides OnAdded, OnExecute
 * and OnRemoved. Execute first calls OnAdded for effects that newly carry that type plus
 * EffectActivated, recording them on the target's EffectAdded list. It then calls OnExecute for
 * executing effects and, for deactivated ones, OnRemoved followed by removal from the target's
 * Effects list. Cleanup clears the per-frame event lists and destroys deactivated effects of the
 * type. Because the new-effect pass runs before the loop, an effect activated and deactivated in
 * the same frame still gets OnAdded before OnRemoved.
 */
namespace BrataRen.RaidNation.Effect
{
    using System.Collections.Generic;
    using Entitas;
    using Framework.Logger;
    
    public abstract class EffectSystem : Entitas.IInitializeSystem, Entitas.IExecuteSystem, Entitas.ITearDownSystem, Entitas.ICleanupSystem
    {
        protected readonly GameContext gameContext;
        protected readonly EffectContext effectContext;
        protected readonly LogWriter logger;

        /// <summary>
        /// Active effects of this type; deactivated ones stay in this group until Cleanup destroys
        /// them, which is how the Execute loop reaches them.
        /// </summary>
        private IGroup<EffectEntity> effectGroup;
        private IGroup<EffectEntity> deactivatedEffectGroup;
        private IGroup<GameEntity> effectEventGroup;

        /// <summary>
        /// Collects effects as they enter the active group, so OnAdded runs once per activation.
        /// </summary>
        private ICollector effectStartCollector;

        protected EffectSystem(Contexts contexts)
        {
            effectContext = contexts.effect;
            gameContext = contexts.game;
            logger = GGLogger.GetLogWriter(this.GetType());
        }

        public void Initialize()
        {
            effectGroup = effectContext.GetGroup(EffectMatcher.AllOf(EffectMatchers(), EffectMatcher.EffectActivated));
            effectEventGroup = gameContext.GetGroup(GameMatcher.AnyOf(GameMatcher.EffectAdded, GameMatcher.EffectRemoved));
            deactivatedEffectGroup = effectContext.GetGroup(EffectMatcher.AllOf(EffectMatchers(), EffectMatcher.EffectDeactivated));

            effectStartCollector = effectContext
                .GetGroup(EffectMatcher.AllOf(EffectMatchers(), EffectMatcher.EffectActivated))
                .CreateCollector();
        }

        public void Execute()
        {
            if (effectStartCollector.count > 0)
            {
                var collectedEntities = effectStartCollector.GetCollectedEntities<EffectEntity>();
                foreach (var effect in collectedEntities)
                {
                    var effectedEntity = effect.effect.effectedEntity;
                    if (effectedEntity.hasEffectAdded == false)
                    {
                        effectedEntity.AddEffectAdded(new List<EffectEntity>());
                    }

                    // Several effect systems can append to the same list within one frame; it is
                    // emptied in Cleanup.
                    effectedEntity.effectAdded.effects.Add(effect);

                    OnAdded(effect);
                }

                effectStartCollector.ClearCollectedEntities();
            }

            var effectEntities = effectGroup.GetEntities();
            foreach (var effect in effectEntities)
            {
                if (effect.isEffectExecuting && effect.isEffectDeactivated == false)
                {
                    OnExecute(effect);
                }

                // Checked separately from the line above, so an effect that is both executing and
                // deactivated gets only OnRemoved.
                if (effect.isEffectDeactivated)
                {
                    OnRemoved(effect);

                    GameEntity effectedEntity = effect.effect.effectedEntity;
                    if (effectedEntity.hasEffects)
                    {
                        effectedEntity.effects.effectEntities.Remove(effect);
                        if (effectedEntity.effects.effectEntities.Count == 0)
                        {
                            effectedEntity.RemoveEffects();
                        }
                    }
                    

                    // Only effects with willBeRemoved set are reported through EffectRemoved.
                    if (effect.effect.willBeRemoved)
                    {
                        if (effectedEntity.hasEffectRemoved == false)
                        {
                            effectedEntity.AddEffectRemoved(new List<EffectEntity>());
                        }

                        effectedEntity.effectRemoved.effects.Add(effect);
                    }
                }
            }
        }

        public void Cleanup()
        {
            // Each effect system's Cleanup clears these components on all entities, not just for
            // its own type; later calls find nothing left.
            var effectEventEntities = effectEventGroup.GetEntities();
            foreach (var effectEvent in effectEventEntities)
            {
                if (effectEvent.hasEffectAdded)
                    effectEvent.RemoveEffectAdded();

                if (effectEvent.hasEffectRemoved)
                    effectEvent.RemoveEffectRemoved();
            }

            var deactivatedEffectEntities = deactivatedEffectGroup.GetEntities();
            foreach (var deactivatedEffect in deactivatedEffectEntities)
            {
                // Destroyed effects leave the group, so OnRemoved is not called for them again.
                deactivatedEffect.Destroy();
            }
        }

        public void TearDown()
        {
            // Deactivating the collector stops it from observing the group after teardown.
            effectStartCollector.ClearCollectedEntities();
            effectStartCollector.Deactivate();
        }

        protected abstract IMatcher<EffectEntity> EffectMatchers();


        protected virtual void OnAdded(EffectEntity effectEntity)
        {
        }

        protected virtual void OnExecute(EffectEntity effectEntity)
        {
        }

        protected virtual void OnRemoved(EffectEntity effectEntity)
        {
        }
    }
}
