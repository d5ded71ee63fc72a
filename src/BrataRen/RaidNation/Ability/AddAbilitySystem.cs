/*
 * Each AddAbilityCmd lives on a one-shot entity. The system reads it and destroys the entity
 * before checking anything, so every command is used once, even when its owner or config turns out
 * invalid. The config arrays run in parallel, indexed by effect position. They are read through
 * At, which gives the default value for a missing or short array. Each effect gets its own new
 * EffectData, added to the matching trigger data on the owner; the trigger component is created on
 * first use. The values are worked out by GameServices.Stat.GetFinalEffectData.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Ability
{
    /// <summary>
    /// Reads the AbilityConfig named by each AddAbilityCmd and files every effect, its data scaled
    /// to the ability's level and rarity, under the owner's trigger named by addTrigger. StatModify
    /// effects are skipped: StatService has already put them into the unit's stats.
    /// </summary>
    public class AddAbilitySystem : ReactiveSystem<GameEntity>
    {
        public AddAbilitySystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AddAbilityCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAddAbilityCmd;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                AddAbilityCmd cmd = entity.addAbilityCmd;
                // Destroyed before the checks, so a command with a bad owner or id is simply
                // dropped.
                entity.Destroy();

                ConfigEntity configEntity = ConfigManager.GetConfigEntity(cmd.id);
                // Entitas sets isEnabled to false on a destroyed entity, so an owner that died
                // after the command was made gets nothing. An id without an AbilityConfig is
                // skipped the same way.
                if (cmd.owner == null || !cmd.owner.isEnabled || configEntity == null || !configEntity.hasAbilityConfig)
                    continue;

                AbilityConfigComponent config = configEntity.abilityConfig;
                for (int i = 0; i < config.effects.Length; i++)
                {
                    // The match is exact and case-sensitive. Any other spelling is treated as an
                    // ordinary effect.
                    if (config.effects[i] == "StatModify")
                        continue;

                    // An unknown or missing trigger name skips only this effect; the later effects
                    // are still handled.
                    AbilityTriggerData trigger = GetTrigger(cmd.owner, At(config.addTrigger, i));
                    if (trigger == null)
                        continue;

                    EffectData effect = new EffectData();
                    effect.id = config.effects[i];
                    effect.target = At(config.target, i);
                    // Effect number 2 reads effectData[2], rarityModifierParam[2] and so on. Any
                    // array that is too short gives the default value.
                    effect.data = GameServices.Stat.GetFinalEffectData(At(config.effectData, i), cmd.rarity, cmd.level,
                        At(config.rarityModifierParam, i), At(config.rarityModifier, i),
                        At(config.levelModifierParam, i), At(config.levelModifier, i));
                    effect.removeTrigger = At(config.removeTrigger, i);
                    effect.affectorVfx = At(config.affectorVfx, i);
                    effect.affectedVfx = At(config.affectedVfx, i);
                    // Written out instead of using At, but with the same result: false when the
                    // array is null or short.
                    effect.stack = config.stack != null && i < config.stack.Length && config.stack[i];
                    // Appends to the list, so running the same command twice adds its effects
                    // twice.
                    trigger.add.Add(effect);
                }
            }
        }

        /// <summary>
        /// The trigger of the given name (onstart, onattack, ondamaged, ondeath or onkill, any
        /// case), added to the owner when missing; null for any other name.
        /// </summary>
        private static AbilityTriggerData GetTrigger(GameEntity owner, string name)
        {
            // A null name matches no case and gives null. Lower-casing lets OnAttack and onattack
            // find the same trigger.
            switch (name == null ? null : name.ToLower())
            {
                case "onstart":
                    // The trigger is created on first use and reused after that, so abilities with
                    // the same trigger add to one AbilityTriggerData.
                    if (!owner.hasOnStartTrigger) owner.AddOnStartTrigger(new AbilityTriggerData());
                    return owner.onStartTrigger.effects;
                case "onattack":
                    if (!owner.hasOnAttackTrigger) owner.AddOnAttackTrigger(new AbilityTriggerData());
                    return owner.onAttackTrigger.effects;
                case "ondamaged":
                    if (!owner.hasOnDamagedTrigger) owner.AddOnDamagedTrigger(new AbilityTriggerData());
                    return owner.onDamagedTrigger.effects;
                case "ondeath":
                    if (!owner.hasOnDeathTrigger) owner.AddOnDeathTrigger(new AbilityTriggerData());
                    return owner.onDeathTrigger.effects;
                case "onkill":
                    if (!owner.hasOnKillTrigger) owner.AddOnKillTrigger(new AbilityTriggerData());
                    return owner.onKillTrigger.effects;
            }
            return null;
        }

        private static T At<T>(T[] values, int index)
        {
            // With an array of length 2 and index 3, this gives default(T): null for strings, 0
            // for numbers, false for bools. A null array gives the same.
            return values != null && index < values.Length ? values[index] : default(T);
        }
    }
}
