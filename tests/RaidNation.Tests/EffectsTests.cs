using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Effect;
using UnityEngine;
using Xunit;

/// <summary>
/// Each effect kind on battle units, set off as an ability trigger does (an ExecuteAbilityEffectCmd
/// carrying the effect's data) and run by the game's own frames. Spearmen carry no abilities, so
/// nothing but the effect under test acts on them.
/// </summary>
public class EffectsTests : WithServer
{
    static GameContext Game { get { return Contexts.sharedInstance.game; } }

    /// <summary>A spearman readied for battle on the given side, as SpawnUnit does, with its view made.</summary>
    static GameEntity Unit(float x, bool ally = true)
    {
        GameEntity side = Game.CreateEntity();
        side.isAlly = ally;
        side.isEnemy = !ally;
        GameEntity unit = EffectUnitHelper.CreateBattleUnit(Game, "spearmen", 1, new Vector2(x, 0), side);
        side.Destroy();
        Engine.RunFrames(2);
        return unit;
    }

    static GameEntity[] InBattle()
    {
        return Game.GetEntities(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.InBattle));
    }

    /// <summary>Sets the effect off from owner on target, as an ability trigger does, and runs its first frame.</summary>
    static void Apply(GameEntity owner, GameEntity target, string id, params string[] data)
    {
        var values = new Dictionary<string, string>();
        for (int i = 0; i < data.Length; i += 2) values[data[i]] = data[i + 1];
        Game.CreateEntity().AddExecuteAbilityEffectCmd(owner, target, Vector2.zero,
            new EffectData { id = id, target = "target", data = values, removeTrigger = "" });
        Engine.RunFrame();
    }

    static void Seconds(float seconds)
    {
        Engine.RunFrames(Mathf.CeilToInt(seconds * 60) + 1);
    }

    static float X(GameEntity unit)
    {
        return unit.view.controller.position.x;
    }

    [Fact]
    public void StatSpeedAndResistanceBuffsChangeTheUnitForTheirDurationAndAreUndoneAfter()
    {
        StartGame();
        GameEntity unit = Unit(0);
        double hp = unit.health.maxValue;
        float range = unit.attacker.range;
        Apply(unit, unit, "TempStatModify", "attribute", "ATK", "amount", "1.5", "type", "PCT", "duration", "0.5");
        Apply(unit, unit, "TempStatModify", "attribute", "HP", "amount", "20", "type", "ADD", "duration", "0.5");
        Apply(unit, unit, "TempStatModify", "attribute", "RNG", "amount", "2", "type", "PCT", "duration", "0.5");
        Apply(unit, unit, "SpeedBuff", "multiplier", "2", "add", "0.5", "duration", "0.5");
        Apply(unit, unit, "HealthResistance", "resistance", "0.5", "duration", "0.5");

        Assert.Equal(1.5f, unit.damageModifier.multiplier, 3);
        Assert.Equal((hp + 20, hp + 20), (unit.health.maxValue, unit.health.value));
        Assert.Equal(range * 2, unit.attacker.range, 3);
        Assert.Equal((2f, 0.5f), (unit.moveSpeedModifier.multiplier, unit.moveSpeedModifier.add));
        Assert.Equal(0.5f, unit.healthResistance.value, 3);

        Seconds(0.5f);
        Assert.False(unit.hasEffects);
        Assert.Equal(1f, unit.damageModifier.multiplier, 3);
        // The hit points above the old max go with it.
        Assert.Equal((hp, hp), (unit.health.maxValue, unit.health.value));
        Assert.Equal(range, unit.attacker.range, 3);
        Assert.Equal((1f, 0f), (unit.moveSpeedModifier.multiplier, unit.moveSpeedModifier.add));
        Assert.Equal(1f, unit.healthResistance.value, 3);
    }

    [Fact]
    public void BuffsGivingOnlyAnAddKeepTheMultiplierAndAreUndoneAfter()
    {
        StartGame();
        GameEntity unit = Unit(0);
        Apply(unit, unit, "DamageBuff", "add", "5", "duration", "0.5");
        Apply(unit, unit, "SpeedBuff", "add", "0.5", "duration", "0.5");
        Apply(unit, unit, "AttackSpeedBuff", "add", "0.25", "duration", "0.5");
        Assert.Equal((1f, 5f), (unit.damageModifier.multiplier, unit.damageModifier.add));
        Assert.Equal((1f, 0.5f), (unit.moveSpeedModifier.multiplier, unit.moveSpeedModifier.add));
        Assert.Equal((1f, 0.25f), (unit.attackSpeedModifier.multiplier, unit.attackSpeedModifier.add));

        Seconds(0.5f);
        Assert.Equal((1f, 0f), (unit.damageModifier.multiplier, unit.damageModifier.add));
        Assert.Equal((1f, 0f), (unit.moveSpeedModifier.multiplier, unit.moveSpeedModifier.add));
        Assert.Equal((1f, 0f), (unit.attackSpeedModifier.multiplier, unit.attackSpeedModifier.add));
    }

    [Fact]
    public void EffectDataWithADecimalPointReadsTheSameOnACommaLocale()
    {
        StartGame();
        GameEntity unit = Unit(0);
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Apply(unit, unit, "HealthResistance", "resistance", "0.5", "duration", "0.5");
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal(0.5f, unit.healthResistance.value, 3);
    }

    [Fact]
    public void DamageHealAndPoisonChangeHealthAsTheirDataSays()
    {
        StartGame();
        GameEntity unit = Unit(0), other = Unit(1);
        double max = unit.health.maxValue;
        // Damage is queued for the health systems, which take it off in the next frame.
        Apply(other, unit, "Damage", "damage", "30");
        Engine.RunFrame();
        Assert.Equal(max - 30, unit.health.value, 3);
        Apply(other, unit, "Heal", "amount", "10");
        Assert.Equal(max - 20, unit.health.value, 3);
        // Without an amount the healer's attack damage heals, never above the max.
        Apply(other, unit, "Heal");
        Assert.Equal(Math.Min(max, max - 20 + other.attacker.damage), unit.health.value, 3);
        Apply(other, unit, "Heal", "amount", "1000");
        Assert.Equal(max, unit.health.value);

        // A poison ticks every rate while it lasts; a later poison takes over the mark, which only it removes.
        Apply(other, unit, "Poison", "rate", "0.3", "damage", "4", "duration", "0.5");
        Apply(other, unit, "Poison", "rate", "0.3", "damage", "4", "duration", "1");
        EffectEntity last = unit.poisoned.effectEntity;
        Seconds(0.5f);
        Assert.Same(last, unit.poisoned.effectEntity);
        Seconds(0.5f);
        Assert.False(unit.hasPoisoned);
        // One tick from the first, three from the second.
        Assert.Equal(max - 16, unit.health.value, 3);

        // One ability's heal set off twice in a frame (two kills) heals twice: only timed effects restart.
        var heal = new EffectData { id = "Heal", target = "target", data = new Dictionary<string, string> { ["amount"] = "5" }, removeTrigger = "" };
        Game.CreateEntity().AddExecuteAbilityEffectCmd(other, unit, Vector2.zero, heal);
        Game.CreateEntity().AddExecuteAbilityEffectCmd(other, unit, Vector2.zero, heal);
        Engine.RunFrame();
        Assert.Equal(max - 6, unit.health.value, 3);
    }

    [Fact]
    public void StunKnockbackTeleportAndMoveHoldOrCarryTheUnitAndReleaseIt()
    {
        StartGame();
        GameEntity unit = Unit(0), other = Unit(-1);
        float x = X(unit);
        Apply(other, unit, "Stun", "duration", "0.3");
        Assert.Equal((1, 1), (unit.blockMovement.count, unit.blockAttacking.count));
        // Pushed away from the effector, on its left, at 2 a second for half a second.
        Apply(other, unit, "Knockback", "force", "2", "duration", "0.5");
        Assert.Equal(2, unit.blockMovement.count);
        Seconds(0.5f);
        Assert.False(unit.hasBlockMovement || unit.hasBlockAttacking);
        Assert.Equal(x + 1, X(unit), 0.1f);

        // An ally teleports forward, to the right, at once; a move carries it back flying.
        x = X(unit);
        Apply(unit, unit, "Teleport", "distance", "1.5");
        Assert.Equal(x + 1.5f, X(unit), 3);
        Apply(unit, unit, "Move", "distance", "-2", "duration", "0.5");
        Assert.True(unit.isFlying && unit.hasBlockMovement);
        Seconds(0.5f);
        Assert.Equal(x - 0.5f, X(unit), 3);
        Assert.False(unit.isFlying || unit.hasBlockMovement);

        // An enemy's forward is to the left.
        GameEntity enemy = Unit(8, false);
        x = X(enemy);
        Apply(enemy, enemy, "Teleport", "distance", "1");
        Assert.Equal(x - 1, X(enemy), 0.1f);
    }

    [Fact]
    public void SpawnUnitAndSummonDeadBringUnitsIntoTheBattleOnTheEffectorsSide()
    {
        StartGame();
        GameEntity owner = Unit(0), fallen = Unit(1), foe = Unit(7, false);
        var before = new HashSet<GameEntity>(InBattle());
        // The foe's spawn comes on its side, at the ally's place.
        Apply(foe, fallen, "SpawnUnit", "unit", "spearmen", "count", "2", "level", "3");
        GameEntity[] spawned = InBattle().Where(u => !before.Contains(u)).ToArray();
        Assert.Equal(2, spawned.Length);
        Assert.All(spawned, u => Assert.Equal(("spearmen", 3, true, true), (u.id.value, u.level.value, u.isEnemy, u.hasHealth)));
        Assert.All(spawned, u => Assert.Equal(X(fallen), u.position.value.x, 0.1f));

        // One ally and the foe fall; an ally's summon brings back only the ally, once, where it fell.
        Apply(foe, fallen, "Damage", "damage", "1000");
        Apply(owner, foe, "Damage", "damage", "1000");
        Engine.RunFrame();
        Assert.True(fallen.isDead && foe.isDead);
        before = new HashSet<GameEntity>(InBattle());
        Apply(owner, owner, "SummonDead", "count", "3");
        GameEntity raised = InBattle().Single(u => !before.Contains(u));
        Assert.Equal(("spearmen", 1, true, false), (raised.id.value, raised.level.value, raised.isAlly, raised.isDead));
        Assert.Equal(X(fallen), raised.position.value.x, 0.1f);
        Assert.True(fallen.isEnabled && !fallen.isInBattle);
        int count = InBattle().Length;
        Apply(owner, owner, "SummonDead");
        Assert.Equal(count, InBattle().Length);
    }

    [Fact]
    public void AnAnimationVfxIsStoppedUntilPlayed()
    {
        World.Fresh();
        var go = new GameObject("vfx");
        Animator animator = go.AddComponent<Animator>();
        var view = go.AddComponent<BrataRen.RaidNation.Services.AnimationVFXView>();
        Assert.False(animator.enabled);
        view.Play();
        Assert.True(animator.enabled);
    }
}
