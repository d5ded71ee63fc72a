/*
 * Gives effect-context entities typed access to Entitas's index-addressed component slots, each
 * keyed by an EffectComponentsLookup constant. Data components get a getter, a has-check and Add,
 * Replace and Remove methods that fill an instance from CreateComponent before handing it to the
 * base Entity. Field-less components are bool properties whose setter adds or removes the
 * component. A setter reuses a pooled instance when one exists and otherwise falls back to a
 * static instance shared by every entity. Add expects the component absent, Remove expects it
 * present, and Replace handles either case.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation.Effect;
using BrataRen.RaidNation.Services;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no state of its own apart from the static flag instances; every component lives in the
/// base Entity's slots.
/// </summary>
public sealed class EffectEntity: Entity {

    /// <summary>
    /// Fallback instances for the eight flag properties, created once per type. While a flag's pool
    /// is empty, every entity that sets that flag receives this same object, so any field added to
    /// one of these types would be shared by all of them.
    /// </summary>
    private static readonly DamageEffectComponent damageEffectComponent = new DamageEffectComponent();
    private static readonly EffectActivatedComponent effectActivatedComponent = new EffectActivatedComponent();
    private static readonly EffectDeactivatedComponent effectDeactivatedComponent = new EffectDeactivatedComponent();
    private static readonly EffectExecutingComponent effectExecutingComponent = new EffectExecutingComponent();
    private static readonly HealComponent healComponent = new HealComponent();
    private static readonly SpawnUnitComponent spawnUnitComponent = new SpawnUnitComponent();
    private static readonly StunEffectComponent stunEffectComponent = new StunEffectComponent();
    private static readonly SummonDeadComponent summonDeadComponent = new SummonDeadComponent();

    /// <summary>
    /// Casts whatever is stored at the AttackSpeedBuff index; check hasAttackSpeedBuff first when
    /// the buff may be missing.
    /// </summary>
    public BrataRen.RaidNation.Effect.AttackSpeedBuffComponent attackSpeedBuff { get { return (BrataRen.RaidNation.Effect.AttackSpeedBuffComponent)GetComponent(EffectComponentsLookup.AttackSpeedBuff); } }
    public bool hasAttackSpeedBuff { get { return HasComponent(EffectComponentsLookup.AttackSpeedBuff); } }

    /// <summary>
    /// CreateComponent may return an instance reused from the pool, still holding an earlier
    /// entity's values. Both fields are therefore written before AddComponent. In Entitas, Add on
    /// an entity that already has the buff fails, so updates go through Replace.
    /// </summary>
    public void AddAttackSpeedBuff(float newMultiplier, float newAddition) {
        var index = EffectComponentsLookup.AttackSpeedBuff;
        var component = CreateComponent<BrataRen.RaidNation.Effect.AttackSpeedBuffComponent>(index);
        component.multiplier = newMultiplier;
        component.addition = newAddition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a whole new instance, so changing one field means passing the other back. For
    /// example, ReplaceAttackSpeedBuff(1.5f, attackSpeedBuff.addition) keeps the addition. The
    /// replace fires the entity's change event, and the previous instance returns to the pool.
    /// </summary>
    public void ReplaceAttackSpeedBuff(float newMultiplier, float newAddition) {
        var index = EffectComponentsLookup.AttackSpeedBuff;
        var component = CreateComponent<BrataRen.RaidNation.Effect.AttackSpeedBuffComponent>(index);
        component.multiplier = newMultiplier;
        component.addition = newAddition;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The removed instance goes back to the pool for this index, where the next CreateComponent
    /// call may reuse it.
    /// </summary>
    public void RemoveAttackSpeedBuff() {
        RemoveComponent(EffectComponentsLookup.AttackSpeedBuff);
    }

    public BrataRen.RaidNation.Effect.BurnComponent burn { get { return (BrataRen.RaidNation.Effect.BurnComponent)GetComponent(EffectComponentsLookup.Burn); } }
    public bool hasBurn { get { return HasComponent(EffectComponentsLookup.Burn); } }

    /// <summary>
    /// Stores baseRate and rate as floats and damage as a double, with no range check, so zero or
    /// negative values pass through unchanged.
    /// </summary>
    public void AddBurn(float newBaseRate, float newRate, double newDamage) {
        var index = EffectComponentsLookup.Burn;
        var component = CreateComponent<BrataRen.RaidNation.Effect.BurnComponent>(index);
        component.baseRate = newBaseRate;
        component.rate = newRate;
        component.damage = newDamage;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three fields are rewritten. Halving only the rate looks like ReplaceBurn(burn.baseRate,
    /// burn.rate * 0.5f, burn.damage): a rate of 2 becomes 1, and baseRate and damage stay as read.
    /// </summary>
    public void ReplaceBurn(float newBaseRate, float newRate, double newDamage) {
        var index = EffectComponentsLookup.Burn;
        var component = CreateComponent<BrataRen.RaidNation.Effect.BurnComponent>(index);
        component.baseRate = newBaseRate;
        component.rate = newRate;
        component.damage = newDamage;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Expects the entity to have a burn; check hasBurn when unsure.
    /// </summary>
    public void RemoveBurn() {
        RemoveComponent(EffectComponentsLookup.Burn);
    }

    public BrataRen.RaidNation.Effect.DamageBuffComponent damageBuff { get { return (BrataRen.RaidNation.Effect.DamageBuffComponent)GetComponent(EffectComponentsLookup.DamageBuff); } }
    public bool hasDamageBuff { get { return HasComponent(EffectComponentsLookup.DamageBuff); } }

    /// <summary>
    /// Same multiplier and addition shape as the attack-speed buff but stored at its own index, so
    /// one entity can carry both at once.
    /// </summary>
    public void AddDamageBuff(float newMultiplier, float newAddition) {
        var index = EffectComponentsLookup.DamageBuff;
        var component = CreateComponent<BrataRen.RaidNation.Effect.DamageBuffComponent>(index);
        component.multiplier = newMultiplier;
        component.addition = newAddition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both values are replaced together; pass damageBuff.multiplier or damageBuff.addition back to
    /// keep either one unchanged.
    /// </summary>
    public void ReplaceDamageBuff(float newMultiplier, float newAddition) {
        var index = EffectComponentsLookup.DamageBuff;
        var component = CreateComponent<BrataRen.RaidNation.Effect.DamageBuffComponent>(index);
        component.multiplier = newMultiplier;
        component.addition = newAddition;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageBuff() {
        RemoveComponent(EffectComponentsLookup.DamageBuff);
    }

    /// <summary>
    /// Reading tests presence at the DamageEffect index. Writing compares with the current state
    /// first, so assigning the value it already has does nothing and never adds a second copy or
    /// removes a missing one.
    /// </summary>
    public bool isDamageEffect {
        get { return HasComponent(EffectComponentsLookup.DamageEffect); }
        set {
            if (value != isDamageEffect) {
                var index = EffectComponentsLookup.DamageEffect;
                if (value) {
                    // A pooled instance left by an earlier removal is preferred. With an empty
                    // pool, the shared static damageEffectComponent is added, so the first entity
                    // to set the flag gets that object itself.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : damageEffectComponent;

                    AddComponent(index, component);
                } else {
                    // Removal pushes the instance, which may be the shared static one, into the
                    // pool, so a later Pop can hand the same object to another entity.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same flag pattern as isDamageEffect, using the EffectActivated index and
    /// effectActivatedComponent as the fallback.
    /// </summary>
    public bool isEffectActivated {
        get { return HasComponent(EffectComponentsLookup.EffectActivated); }
        set {
            if (value != isEffectActivated) {
                var index = EffectComponentsLookup.EffectActivated;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : effectActivatedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public BrataRen.RaidNation.Effect.EffectComponent effect { get { return (BrataRen.RaidNation.Effect.EffectComponent)GetComponent(EffectComponentsLookup.Effect); } }
    public bool hasEffect { get { return HasComponent(EffectComponentsLookup.Effect); } }

    /// <summary>
    /// Stores references, not copies. effectorEntity and effectedEntity point at game-context
    /// entities, and effectData is the caller's own dictionary, so the caller's later edits to it
    /// show through this component. No argument is null-checked here.
    /// </summary>
    public void AddEffect(GameEntity newEffectorEntity, GameEntity newEffectedEntity, System.Collections.Generic.Dictionary<string,string> newEffectData, bool newWillBeRemoved, string newAffectorVfx, string newAffectedVfx) {
        var index = EffectComponentsLookup.Effect;
        var component = CreateComponent<BrataRen.RaidNation.Effect.EffectComponent>(index);
        component.effectorEntity = newEffectorEntity;
        component.effectedEntity = newEffectedEntity;
        component.effectData = newEffectData;
        component.willBeRemoved = newWillBeRemoved;
        component.affectorVfx = newAffectorVfx;
        component.affectedVfx = newAffectedVfx;
        AddComponent(index, component);
    }

    /// <summary>
    /// All six fields are rewritten. To flip only willBeRemoved, pass the rest back:
    /// ReplaceEffect(effect.effectorEntity, effect.effectedEntity, effect.effectData, true,
    /// effect.affectorVfx, effect.affectedVfx).
    /// </summary>
    public void ReplaceEffect(GameEntity newEffectorEntity, GameEntity newEffectedEntity, System.Collections.Generic.Dictionary<string,string> newEffectData, bool newWillBeRemoved, string newAffectorVfx, string newAffectedVfx) {
        var index = EffectComponentsLookup.Effect;
        var component = CreateComponent<BrataRen.RaidNation.Effect.EffectComponent>(index);
        component.effectorEntity = newEffectorEntity;
        component.effectedEntity = newEffectedEntity;
        component.effectData = newEffectData;
        component.willBeRemoved = newWillBeRemoved;
        component.affectorVfx = newAffectorVfx;
        component.affectedVfx = newAffectedVfx;
        ReplaceComponent(index, component);
    }

    public void RemoveEffect() {
        RemoveComponent(EffectComponentsLookup.Effect);
    }

    /// <summary>
    /// EffectActivated and EffectDeactivated use separate indices, so nothing in these setters
    /// stops an entity from carrying both flags at once.
    /// </summary>
    public bool isEffectDeactivated {
        get { return HasComponent(EffectComponentsLookup.EffectDeactivated); }
        set {
            if (value != isEffectDeactivated) {
                var index = EffectComponentsLookup.EffectDeactivated;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : effectDeactivatedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same flag pattern, at the EffectExecuting index with effectExecutingComponent as the
    /// fallback.
    /// </summary>
    public bool isEffectExecuting {
        get { return HasComponent(EffectComponentsLookup.EffectExecuting); }
        set {
            if (value != isEffectExecuting) {
                var index = EffectComponentsLookup.EffectExecuting;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : effectExecutingComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public BrataRen.RaidNation.Effect.EffectTimerComponent effectTimer { get { return (BrataRen.RaidNation.Effect.EffectTimerComponent)GetComponent(EffectComponentsLookup.EffectTimer); } }
    public bool hasEffectTimer { get { return HasComponent(EffectComponentsLookup.EffectTimer); } }

    /// <summary>
    /// duration and current are stored as given; nothing here clamps current to duration, so
    /// AddEffectTimer(3f, 5f) keeps current above duration.
    /// </summary>
    public void AddEffectTimer(float newDuration, float newCurrent) {
        var index = EffectComponentsLookup.EffectTimer;
        var component = CreateComponent<BrataRen.RaidNation.Effect.EffectTimerComponent>(index);
        component.duration = newDuration;
        component.current = newCurrent;
        AddComponent(index, component);
    }

    /// <summary>
    /// Advancing the timer means passing the duration back with the new current. With duration 3
    /// and current 1.2, ReplaceEffectTimer(3f, 1.2f + 0.5f) stores current 1.7, and each call fires
    /// the entity's replace event.
    /// </summary>
    public void ReplaceEffectTimer(float newDuration, float newCurrent) {
        var index = EffectComponentsLookup.EffectTimer;
        var component = CreateComponent<BrataRen.RaidNation.Effect.EffectTimerComponent>(index);
        component.duration = newDuration;
        component.current = newCurrent;
        ReplaceComponent(index, component);
    }

    public void RemoveEffectTimer() {
        RemoveComponent(EffectComponentsLookup.EffectTimer);
    }

    /// <summary>
    /// Same flag pattern, at the Heal index with healComponent as the fallback.
    /// </summary>
    public bool isHeal {
        get { return HasComponent(EffectComponentsLookup.Heal); }
        set {
            if (value != isHeal) {
                var index = EffectComponentsLookup.Heal;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : healComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public BrataRen.RaidNation.Effect.HealthResistanceEffectComponent healthResistanceEffect { get { return (BrataRen.RaidNation.Effect.HealthResistanceEffectComponent)GetComponent(EffectComponentsLookup.HealthResistanceEffect); } }
    public bool hasHealthResistanceEffect { get { return HasComponent(EffectComponentsLookup.HealthResistanceEffect); } }

    /// <summary>
    /// Stores one float as given, with no range check.
    /// </summary>
    public void AddHealthResistanceEffect(float newResistance) {
        var index = EffectComponentsLookup.HealthResistanceEffect;
        var component = CreateComponent<BrataRen.RaidNation.Effect.HealthResistanceEffectComponent>(index);
        component.resistance = newResistance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps in a new instance, so listeners on the entity see the change even when only
    /// resistance differs.
    /// </summary>
    public void ReplaceHealthResistanceEffect(float newResistance) {
        var index = EffectComponentsLookup.HealthResistanceEffect;
        var component = CreateComponent<BrataRen.RaidNation.Effect.HealthResistanceEffectComponent>(index);
        component.resistance = newResistance;
        ReplaceComponent(index, component);
    }

    public void RemoveHealthResistanceEffect() {
        RemoveComponent(EffectComponentsLookup.HealthResistanceEffect);
    }

    public BrataRen.RaidNation.Effect.KnockbackComponent knockback { get { return (BrataRen.RaidNation.Effect.KnockbackComponent)GetComponent(EffectComponentsLookup.Knockback); } }
    public bool hasKnockback { get { return HasComponent(EffectComponentsLookup.Knockback); } }

    /// <summary>
    /// force and baseDirection are kept apart, and the direction is not normalised here, so its
    /// length stays whatever the caller passed.
    /// </summary>
    public void AddKnockback(float newForce, UnityEngine.Vector2 newBaseDirection) {
        var index = EffectComponentsLookup.Knockback;
        var component = CreateComponent<BrataRen.RaidNation.Effect.KnockbackComponent>(index);
        component.force = newForce;
        component.baseDirection = newBaseDirection;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both values are rewritten together; pass knockback.force or knockback.baseDirection back to
    /// keep one unchanged.
    /// </summary>
    public void ReplaceKnockback(float newForce, UnityEngine.Vector2 newBaseDirection) {
        var index = EffectComponentsLookup.Knockback;
        var component = CreateComponent<BrataRen.RaidNation.Effect.KnockbackComponent>(index);
        component.force = newForce;
        component.baseDirection = newBaseDirection;
        ReplaceComponent(index, component);
    }

    public void RemoveKnockback() {
        RemoveComponent(EffectComponentsLookup.Knockback);
    }

    public BrataRen.RaidNation.Effect.MoveEffectComponent moveEffect { get { return (BrataRen.RaidNation.Effect.MoveEffectComponent)GetComponent(EffectComponentsLookup.MoveEffect); } }
    public bool hasMoveEffect { get { return HasComponent(EffectComponentsLookup.MoveEffect); } }

    /// <summary>
    /// Vector2 is a struct, so from and to are copied in, and later changes to the caller's vectors
    /// do not reach the component.
    /// </summary>
    public void AddMoveEffect(UnityEngine.Vector2 newFrom, UnityEngine.Vector2 newTo) {
        var index = EffectComponentsLookup.MoveEffect;
        var component = CreateComponent<BrataRen.RaidNation.Effect.MoveEffectComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        AddComponent(index, component);
    }

    public void ReplaceMoveEffect(UnityEngine.Vector2 newFrom, UnityEngine.Vector2 newTo) {
        var index = EffectComponentsLookup.MoveEffect;
        var component = CreateComponent<BrataRen.RaidNation.Effect.MoveEffectComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveEffect() {
        RemoveComponent(EffectComponentsLookup.MoveEffect);
    }

    public BrataRen.RaidNation.Effect.PoisonComponent poison { get { return (BrataRen.RaidNation.Effect.PoisonComponent)GetComponent(EffectComponentsLookup.Poison); } }
    public bool hasPoison { get { return HasComponent(EffectComponentsLookup.Poison); } }

    /// <summary>
    /// Same baseRate and rate pair as Burn, but without a damage field.
    /// </summary>
    public void AddPoison(float newBaseRate, float newRate) {
        var index = EffectComponentsLookup.Poison;
        var component = CreateComponent<BrataRen.RaidNation.Effect.PoisonComponent>(index);
        component.baseRate = newBaseRate;
        component.rate = newRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both rates are rewritten; pass poison.baseRate back to change only rate.
    /// </summary>
    public void ReplacePoison(float newBaseRate, float newRate) {
        var index = EffectComponentsLookup.Poison;
        var component = CreateComponent<BrataRen.RaidNation.Effect.PoisonComponent>(index);
        component.baseRate = newBaseRate;
        component.rate = newRate;
        ReplaceComponent(index, component);
    }

    public void RemovePoison() {
        RemoveComponent(EffectComponentsLookup.Poison);
    }

    /// <summary>
    /// Same flag pattern, at the SpawnUnit index with spawnUnitComponent as the fallback.
    /// </summary>
    public bool isSpawnUnit {
        get { return HasComponent(EffectComponentsLookup.SpawnUnit); }
        set {
            if (value != isSpawnUnit) {
                var index = EffectComponentsLookup.SpawnUnit;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : spawnUnitComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public BrataRen.RaidNation.Effect.SpeedBuffComponent speedBuff { get { return (BrataRen.RaidNation.Effect.SpeedBuffComponent)GetComponent(EffectComponentsLookup.SpeedBuff); } }
    public bool hasSpeedBuff { get { return HasComponent(EffectComponentsLookup.SpeedBuff); } }

    /// <summary>
    /// A third multiplier and addition buff, at its own index apart from the damage and
    /// attack-speed buffs.
    /// </summary>
    public void AddSpeedBuff(float newMultiplier, float newAddition) {
        var index = EffectComponentsLookup.SpeedBuff;
        var component = CreateComponent<BrataRen.RaidNation.Effect.SpeedBuffComponent>(index);
        component.multiplier = newMultiplier;
        component.addition = newAddition;
        AddComponent(index, component);
    }

    public void ReplaceSpeedBuff(float newMultiplier, float newAddition) {
        var index = EffectComponentsLookup.SpeedBuff;
        var component = CreateComponent<BrataRen.RaidNation.Effect.SpeedBuffComponent>(index);
        component.multiplier = newMultiplier;
        component.addition = newAddition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeedBuff() {
        RemoveComponent(EffectComponentsLookup.SpeedBuff);
    }

    /// <summary>
    /// Same flag pattern, at the StunEffect index with stunEffectComponent as the fallback.
    /// </summary>
    public bool isStunEffect {
        get { return HasComponent(EffectComponentsLookup.StunEffect); }
        set {
            if (value != isStunEffect) {
                var index = EffectComponentsLookup.StunEffect;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : stunEffectComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same flag pattern, at the SummonDead index with summonDeadComponent as the fallback.
    /// </summary>
    public bool isSummonDead {
        get { return HasComponent(EffectComponentsLookup.SummonDead); }
        set {
            if (value != isSummonDead) {
                var index = EffectComponentsLookup.SummonDead;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : summonDeadComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public BrataRen.RaidNation.Effect.TeleportComponent teleport { get { return (BrataRen.RaidNation.Effect.TeleportComponent)GetComponent(EffectComponentsLookup.Teleport); } }
    public bool hasTeleport { get { return HasComponent(EffectComponentsLookup.Teleport); } }

    /// <summary>
    /// Holds a single bool, written on a freshly created or pooled instance before it is attached.
    /// </summary>
    public void AddTeleport(bool newIsTeleported) {
        var index = EffectComponentsLookup.Teleport;
        var component = CreateComponent<BrataRen.RaidNation.Effect.TeleportComponent>(index);
        component.isTeleported = newIsTeleported;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceTeleport(true) swaps in a new instance, so replace listeners fire even when the value
    /// is unchanged.
    /// </summary>
    public void ReplaceTeleport(bool newIsTeleported) {
        var index = EffectComponentsLookup.Teleport;
        var component = CreateComponent<BrataRen.RaidNation.Effect.TeleportComponent>(index);
        component.isTeleported = newIsTeleported;
        ReplaceComponent(index, component);
    }

    public void RemoveTeleport() {
        RemoveComponent(EffectComponentsLookup.Teleport);
    }

    public BrataRen.RaidNation.Effect.TempStatModifyComponent tempStatModify { get { return (BrataRen.RaidNation.Effect.TempStatModifyComponent)GetComponent(EffectComponentsLookup.TempStatModify); } }
    public bool hasTempStatModify { get { return HasComponent(EffectComponentsLookup.TempStatModify); } }

    /// <summary>
    /// Pairs one StatAttribute with one StatModifierData. Because the component occupies a single
    /// index, an entity can hold only one such pair, and a second modifier needs Replace or another
    /// entity.
    /// </summary>
    public void AddTempStatModify(BrataRen.RaidNation.Services.StatAttribute newType, BrataRen.RaidNation.Services.StatModifierData newData) {
        var index = EffectComponentsLookup.TempStatModify;
        var component = CreateComponent<BrataRen.RaidNation.Effect.TempStatModifyComponent>(index);
        component.type = newType;
        component.data = newData;
        AddComponent(index, component);
    }

    public void ReplaceTempStatModify(BrataRen.RaidNation.Services.StatAttribute newType, BrataRen.RaidNation.Services.StatModifierData newData) {
        var index = EffectComponentsLookup.TempStatModify;
        var component = CreateComponent<BrataRen.RaidNation.Effect.TempStatModifyComponent>(index);
        component.type = newType;
        component.data = newData;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Expects the component to be present; hasTempStatModify tells whether removal applies.
    /// </summary>
    public void RemoveTempStatModify() {
        RemoveComponent(EffectComponentsLookup.TempStatModify);
    }
}
