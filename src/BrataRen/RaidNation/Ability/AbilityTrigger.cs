using UnityEngine;

namespace BrataRen.RaidNation.Ability
{
    public static class AbilityTrigger
    {
        /// <summary>
        /// Fires a trigger of owner as AbilityOnAttackTriggerSystem does for a hit: the live effects
        /// queued for removal end, once, and each effect to add is queued as an
        /// ExecuteAbilityEffectCmd against target.
        /// </summary>
        public static void Fire(GameContext gameContext, AbilityTriggerData trigger, GameEntity owner, GameEntity target, Vector2 position)
        {
            foreach (EffectEntity effect in trigger.remove)
            {
                if (effect.isEnabled)
                    effect.isEffectDeactivated = true;
            }
            trigger.remove.Clear();

            foreach (EffectData effect in trigger.add)
            {
                gameContext.CreateEntity().AddExecuteAbilityEffectCmd(owner, target, position, effect);
            }
        }
    }
}
