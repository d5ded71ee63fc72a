/*
 * Turns queued ability-effect commands into entities in the effect context, one command at a time.
 * Each command entity is destroyed on sight, then checked against its owner and the entity it acts
 * on. For an effect that does not stack, Restart is tried before CreateEffect. CreateEffect adds
 * the shared Effect component, an optional timer and the kind's component, appends the entity to
 * the recipient's Effects list, activates it and hands removeTrigger to AbilityHelper. After the
 * loop, each owner's ExecutedEffects is replaced once with everything it set off in this batch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Entitas;
using BrataRen.RaidNation.Effect;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Ability
{
    /// <summary>
    /// Makes one live effect entity per ExecuteAbilityEffectCmd, on the owner for target "self"
    /// and on the command's target otherwise, with the component of the effect's kind for its
    /// EffectSystem, whose OnAdded reads the data into it; a Move effect heads for the command's
    /// position. A "duration" in the data gives it an EffectTimer; its removeTrigger queues its
    /// end on the owner. An effect that does not stack restarts the timed one already running instead.
    /// The owners' ExecutedEffects list what each set off this frame, for their VFX.
    /// </summary>
    public class ExecuteAbilityEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly EffectContext effectContext;

        public ExecuteAbilityEffectSystem(Contexts contexts) : base(contexts.game)
        {
            effectContext = contexts.effect;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.ExecuteAbilityEffectCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasExecuteAbilityEffectCmd;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Gathered per owner across the whole batch, so an owner that fires three effects gets
            // one ExecutedEffects list of three rather than three replacements.
            Dictionary<GameEntity, List<EffectData>> executed = new Dictionary<GameEntity, List<EffectData>>();
            foreach (GameEntity entity in entities)
            {
                ExecuteAbilityEffectCmd cmd = entity.executeAbilityEffectCmd;
                // The command is consumed here, before the checks, so a command skipped by the
                // continue below is not seen again.
                entity.Destroy();

                EffectData effect = cmd.effect;
                // Target "self", in any letter case, acts on the owner; anything else, including a
                // null target string, acts on the command's target.
                GameEntity effected = "self".Equals(effect.target, StringComparison.OrdinalIgnoreCase) ? cmd.owner : cmd.target;
                // isEnabled is false once an entity is destroyed. An effect whose owner or
                // recipient is gone, or whose recipient is dead, is dropped and left out of
                // ExecutedEffects.
                if (cmd.owner == null || !cmd.owner.isEnabled || effected == null || !effected.isEnabled || effected.isDead)
                    continue;

                // A stacking effect always gets a new entity; a non-stacking one gets one only
                // when Restart found no running timer to reset.
                if (effect.stack || !Restart(effected, effect))
                {
                    CreateEffect(cmd.owner, effected, cmd.position, effect);
                }

                if (!executed.ContainsKey(cmd.owner))
                    executed.Add(cmd.owner, new List<EffectData>());
                executed[cmd.owner].Add(effect);
            }

            foreach (var pair in executed)
            {
                pair.Key.ReplaceExecutedEffects(pair.Value);
            }
        }

        /// <summary>
        /// Restarts the timer of the running timed effect made from the same effect data; false
        /// when there is none.
        /// </summary>
        private static bool Restart(GameEntity effected, EffectData effect)
        {
            if (!effected.hasEffects)
                return false;

            foreach (EffectEntity running in effected.effects.effectEntities)
            {
                // Matches on the very same data dictionary, not on the effect id, so separate but
                // equal data never match. Only the first match is reset.
                if (running.isEnabled && !running.isEffectDeactivated && running.hasEffectTimer && running.effect.effectData == effect.data)
                {
                    // Sets current back to 0, the value a new timer starts with in CreateEffect,
                    // so the effect runs its whole duration again and no second copy is made.
                    running.effectTimer.current = 0;
                    return true;
                }
            }
            return false;
        }

        private void CreateEffect(GameEntity owner, GameEntity effected, Vector2 position, EffectData effect)
        {
            Dictionary<string, string> data = effect.data;
            bool hasDuration = data.ContainsKey("duration");
            // True when either a timer or a remove trigger can end the effect. With no "duration"
            // key and an empty removeTrigger it is false.
            bool willBeRemoved = hasDuration || !string.IsNullOrEmpty(effect.removeTrigger);

            EffectEntity effectEntity = effectContext.CreateEntity();
            effectEntity.AddEffect(owner, effected, data, willBeRemoved, effect.affectorVfx, effect.affectedVfx);
            if (hasDuration)
            {
                // Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the device's
                // locale; a malformed value throws here.
                effectEntity.AddEffectTimer(float.Parse(data["duration"], CultureInfo.InvariantCulture), 0);
            }

            // An id not listed below gets no kind component, only the Effect component and its
            // optional timer.
            switch (effect.id)
            {
                case "TempStatModify":
                    effectEntity.AddTempStatModify(default(StatAttribute), null);
                    break;
                case "SpeedBuff":
                    effectEntity.AddSpeedBuff(0, 0);
                    break;
                case "AttackSpeedBuff":
                    effectEntity.AddAttackSpeedBuff(0, 0);
                    break;
                case "DamageBuff":
                    effectEntity.AddDamageBuff(0, 0);
                    break;
                case "HealthResistance":
                    effectEntity.AddHealthResistanceEffect(0);
                    break;
                case "Heal":
                    effectEntity.isHeal = true;
                    break;
                case "Teleport":
                    effectEntity.AddTeleport(false);
                    break;
                case "Knockback":
                    effectEntity.AddKnockback(0, Vector2.zero);
                    break;
                case "Burn":
                    effectEntity.AddBurn(0, 0, 0);
                    break;
                case "SpawnUnit":
                    effectEntity.isSpawnUnit = true;
                    break;
                case "Poison":
                    effectEntity.AddPoison(0, 0);
                    break;
                case "Stun":
                    effectEntity.isStunEffect = true;
                    break;
                case "SummonDead":
                    effectEntity.isSummonDead = true;
                    break;
                case "Move":
                    effectEntity.AddMoveEffect(position, position);
                    break;
                case "Damage":
                    effectEntity.isDamageEffect = true;
                    break;
            }

            // The first effect on an entity creates its Effects list; later ones are appended to
            // that same list.
            if (effected.hasEffects)
                effected.effects.effectEntities.Add(effectEntity);
            else
                effected.AddEffects(new List<EffectEntity> { effectEntity });

            effectEntity.isEffectActivated = true;

            AbilityHelper.ParseRemoveTrigger(owner, effectEntity, effect.removeTrigger);
        }
    }
}
