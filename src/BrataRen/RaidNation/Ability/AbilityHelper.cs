/*
 * Registers an ability effect for removal on one of its owner's trigger components, chosen by a
 * trigger name. Systems such as AbilityOnAttackTriggerSystem later read the remove list and
 * deactivate each queued effect.
 */
using UnityEngine;

namespace BrataRen.RaidNation.Ability
{
    public static class AbilityHelper
    {
        public static void ParseRemoveTrigger(GameEntity abilityOwner, EffectEntity effect, string trigger)
        {
            // Null or empty trigger names leave the owner untouched.
            if (!string.IsNullOrEmpty(trigger))
            {
                // Lowercasing makes the match case-insensitive, so "OnAttack" and "ONATTACK" both
                // reach the onattack case; names outside the five cases, for example "onpassive",
                // fall through with no effect.
                trigger = trigger.ToLower();
                switch (trigger)
                {
                    case "onstart":
                        // The trigger component is created on demand with a fresh
                        // AbilityTriggerData so its remove list exists; if it is already present,
                        // its lists are kept and the effect is appended with no check for
                        // duplicates.
                        if (!abilityOwner.hasOnStartTrigger)
                        {
                            abilityOwner.AddOnStartTrigger(new AbilityTriggerData());
                        }
                        abilityOwner.onStartTrigger.effects.remove.Add(effect);
                        break;
                    case "onattack":
                        if (!abilityOwner.hasOnAttackTrigger)
                        {
                            abilityOwner.AddOnAttackTrigger(new AbilityTriggerData());
                        }
                        abilityOwner.onAttackTrigger.effects.remove.Add(effect);
                        break;
                    case "ondamaged":
                        if (!abilityOwner.hasOnDamagedTrigger)
                        {
                            abilityOwner.AddOnDamagedTrigger(new AbilityTriggerData());
                        }
                        abilityOwner.onDamagedTrigger.effects.remove.Add(effect);
                        break;
                    case "ondeath":
                        if (!abilityOwner.hasOnDeathTrigger)
                        {
                            abilityOwner.AddOnDeathTrigger(new AbilityTriggerData());
                        }
                        abilityOwner.onDeathTrigger.effects.remove.Add(effect);
                        break;
                    case "onkill":
                        if (!abilityOwner.hasOnKillTrigger)
                        {
                            abilityOwner.AddOnKillTrigger(new AbilityTriggerData());
                        }
                        abilityOwner.onKillTrigger.effects.remove.Add(effect);
                        break;
                }
            }
        }
    }
}
