/// <summary>
/// Slot indices of the Effect components. EffectEntity reads and writes these slots through
/// these constants.
/// </summary>
public static class EffectComponentsLookup {

    /// <summary>
    /// Values run from 0 to 19 with no gaps, and each one is also the position of that component in
    /// componentNames and componentTypes.
    /// </summary>
    public const int AttackSpeedBuff = 0;
    public const int Burn = 1;
    public const int DamageBuff = 2;
    public const int DamageEffect = 3;
    public const int EffectActivated = 4;
    /// <summary>
    /// Effect is numbered after EffectActivated, so inserting or moving a component means
    /// renumbering every later constant and both arrays in the same step.
    /// </summary>
    public const int Effect = 5;
    public const int EffectDeactivated = 6;
    public const int EffectExecuting = 7;
    public const int EffectTimer = 8;
    public const int Heal = 9;
    public const int HealthResistanceEffect = 10;
    public const int Knockback = 11;
    public const int MoveEffect = 12;
    public const int Poison = 13;
    /// <summary>
    /// SpawnUnit through TempStatModify hold slots 14 to 19, the end of the table; a component
    /// added after them would take slot 20 and raise the count.
    /// </summary>
    public const int SpawnUnit = 14;
    public const int SpeedBuff = 15;
    public const int StunEffect = 16;
    public const int SummonDead = 17;
    public const int Teleport = 18;
    /// <summary>
    /// TempStatModify holds the highest slot, which is why the count below is one more than its
    /// value.
    /// </summary>
    public const int TempStatModify = 19;

    /// <summary>
    /// Must equal the length of both arrays below (20).
    /// </summary>
    public const int TotalComponents = 20;

    /// <summary>
    /// Readable name for each slot, attached by EffectMatcher to its cached matchers; entry i must
    /// describe slot i, or matcher output names the wrong component.
    /// </summary>
    public static readonly string[] componentNames = {
        "AttackSpeedBuff",
        "Burn",
        "DamageBuff",
        "DamageEffect",
        "EffectActivated",
        "Effect",
        "EffectDeactivated",
        "EffectExecuting",
        "EffectTimer",
        "Heal",
        "HealthResistanceEffect",
        "Knockback",
        "MoveEffect",
        "Poison",
        "SpawnUnit",
        "SpeedBuff",
        "StunEffect",
        "SummonDead",
        "Teleport",
        "TempStatModify"
    };

    /// <summary>
    /// Every Effect component lives in BrataRen.RaidNation.Effect; position i is slot i.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(BrataRen.RaidNation.Effect.AttackSpeedBuffComponent),
        typeof(BrataRen.RaidNation.Effect.BurnComponent),
        typeof(BrataRen.RaidNation.Effect.DamageBuffComponent),
        typeof(BrataRen.RaidNation.Effect.DamageEffectComponent),
        typeof(BrataRen.RaidNation.Effect.EffectActivatedComponent),
        typeof(BrataRen.RaidNation.Effect.EffectComponent),
        typeof(BrataRen.RaidNation.Effect.EffectDeactivatedComponent),
        typeof(BrataRen.RaidNation.Effect.EffectExecutingComponent),
        typeof(BrataRen.RaidNation.Effect.EffectTimerComponent),
        typeof(BrataRen.RaidNation.Effect.HealComponent),
        typeof(BrataRen.RaidNation.Effect.HealthResistanceEffectComponent),
        typeof(BrataRen.RaidNation.Effect.KnockbackComponent),
        typeof(BrataRen.RaidNation.Effect.MoveEffectComponent),
        typeof(BrataRen.RaidNation.Effect.PoisonComponent),
        typeof(BrataRen.RaidNation.Effect.SpawnUnitComponent),
        typeof(BrataRen.RaidNation.Effect.SpeedBuffComponent),
        typeof(BrataRen.RaidNation.Effect.StunEffectComponent),
        typeof(BrataRen.RaidNation.Effect.SummonDeadComponent),
        typeof(BrataRen.RaidNation.Effect.TeleportComponent),
        typeof(BrataRen.RaidNation.Effect.TempStatModifyComponent)
    };
}
