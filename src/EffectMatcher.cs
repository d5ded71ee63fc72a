/// <summary>
/// Holds one cached all-of matcher per Effect component index, used to build groups and
/// collectors on EffectContext.
/// </summary>
public sealed class EffectMatcher {

    /// <summary>
    /// Null until the AttackSpeedBuff getter first runs; after that it holds the one matcher every
    /// caller receives.
    /// </summary>
    static Entitas.IMatcher<EffectEntity> _matcherAttackSpeedBuff;

    /// <summary>
    /// Example: the first read builds an all-of matcher over index 0 and caches it, and a second
    /// read skips the null branch and returns the same object.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> AttackSpeedBuff {
        get {
            if (_matcherAttackSpeedBuff == null) {
                // The cast to the concrete Matcher type gives access to componentNames, which the
                // next line assigns.
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.AttackSpeedBuff);
                // Attaching the names lets the matcher print component names instead of bare
                // indices.
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherAttackSpeedBuff = matcher;
            }

            return _matcherAttackSpeedBuff;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherBurn;

    /// <summary>
    /// Same lazy pattern for slot 1; the field is static, so the cached matcher lasts for the life
    /// of the process.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> Burn {
        get {
            if (_matcherBurn == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.Burn);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherBurn = matcher;
            }

            return _matcherBurn;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherDamageBuff;

    /// <summary>
    /// Slot 2; after the first read, callers comparing or combining matchers always get this same
    /// cached instance.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> DamageBuff {
        get {
            if (_matcherDamageBuff == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.DamageBuff);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherDamageBuff = matcher;
            }

            return _matcherDamageBuff;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherDamageEffect;

    /// <summary>
    /// Built over slot 3, one index below EffectActivated; it matches on the component's presence,
    /// never on its field values.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> DamageEffect {
        get {
            if (_matcherDamageEffect == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.DamageEffect);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherDamageEffect = matcher;
            }

            return _matcherDamageEffect;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherEffect;

    /// <summary>
    /// Built from slot 5. It is declared here before EffectActivated although its slot is higher,
    /// which changes nothing because each getter reads only its own field.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> Effect {
        get {
            if (_matcherEffect == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.Effect);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherEffect = matcher;
            }

            return _matcherEffect;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherEffectActivated;

    /// <summary>
    /// Slot 4; pass it, for example, to EffectMatcher.AllOf together with Effect to select entities
    /// holding both slots 4 and 5.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> EffectActivated {
        get {
            if (_matcherEffectActivated == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.EffectActivated);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherEffectActivated = matcher;
            }

            return _matcherEffectActivated;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherEffectDeactivated;

    /// <summary>
    /// Slot 6. Like every getter here, it costs only a null check once the matcher exists.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> EffectDeactivated {
        get {
            if (_matcherEffectDeactivated == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.EffectDeactivated);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherEffectDeactivated = matcher;
            }

            return _matcherEffectDeactivated;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherEffectExecuting;

    /// <summary>
    /// Slot 7; the index is read from EffectComponentsLookup, so renumbering there changes what
    /// this matcher selects without any edit here.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> EffectExecuting {
        get {
            if (_matcherEffectExecuting == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.EffectExecuting);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherEffectExecuting = matcher;
            }

            return _matcherEffectExecuting;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherEffectTimer;

    /// <summary>
    /// Slot 8; a collector built from EffectTimer.Added() gathers entities when they gain this
    /// component.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> EffectTimer {
        get {
            if (_matcherEffectTimer == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.EffectTimer);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherEffectTimer = matcher;
            }

            return _matcherEffectTimer;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherHeal;

    /// <summary>
    /// Slot 9; the matcher carries the full names array, not just the name for its own slot, so it
    /// can describe any index.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> Heal {
        get {
            if (_matcherHeal == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.Heal);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherHeal = matcher;
            }

            return _matcherHeal;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherHealthResistanceEffect;

    /// <summary>
    /// Slot 10. Its name differs from the game-context HealthResistance matcher and it lives on
    /// effect entities, so the two never select the same entities.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> HealthResistanceEffect {
        get {
            if (_matcherHealthResistanceEffect == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.HealthResistanceEffect);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherHealthResistanceEffect = matcher;
            }

            return _matcherHealthResistanceEffect;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherKnockback;

    /// <summary>
    /// Slot 11; it selects every effect entity holding Knockback, whatever other components it
    /// carries.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> Knockback {
        get {
            if (_matcherKnockback == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.Knockback);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherKnockback = matcher;
            }

            return _matcherKnockback;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherMoveEffect;

    /// <summary>
    /// Slot 12; exclusions are added by chaining NoneOf on a combined AllOf result, not on this
    /// single matcher.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> MoveEffect {
        get {
            if (_matcherMoveEffect == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.MoveEffect);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherMoveEffect = matcher;
            }

            return _matcherMoveEffect;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherPoison;

    /// <summary>
    /// Slot 13; AnyOf(Burn, Poison) over these cached matchers selects entities with slot 1, slot
    /// 13 or both.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> Poison {
        get {
            if (_matcherPoison == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.Poison);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherPoison = matcher;
            }

            return _matcherPoison;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherSpawnUnit;

    /// <summary>
    /// Slot 14; built on first access, so nothing is allocated for matchers a run never reads.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> SpawnUnit {
        get {
            if (_matcherSpawnUnit == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.SpawnUnit);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherSpawnUnit = matcher;
            }

            return _matcherSpawnUnit;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherSpeedBuff;

    /// <summary>
    /// Slot 15; it is kept apart from AttackSpeedBuff at slot 0, and each has its own cached field.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> SpeedBuff {
        get {
            if (_matcherSpeedBuff == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.SpeedBuff);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherSpeedBuff = matcher;
            }

            return _matcherSpeedBuff;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherStunEffect;

    /// <summary>
    /// Slot 16; the getter never resets its field, so the matcher is never rebuilt after the first
    /// read.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> StunEffect {
        get {
            if (_matcherStunEffect == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.StunEffect);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherStunEffect = matcher;
            }

            return _matcherStunEffect;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherSummonDead;

    /// <summary>
    /// Slot 17, third from the end of the table.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> SummonDead {
        get {
            if (_matcherSummonDead == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.SummonDead);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherSummonDead = matcher;
            }

            return _matcherSummonDead;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherTeleport;

    /// <summary>
    /// Slot 18. Like the others it is an all-of matcher over a single index, so it fits the
    /// matcher-based AllOf and AnyOf below.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> Teleport {
        get {
            if (_matcherTeleport == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.Teleport);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherTeleport = matcher;
            }

            return _matcherTeleport;
        }
    }

    static Entitas.IMatcher<EffectEntity> _matcherTempStatModify;

    /// <summary>
    /// Slot 19, the highest index, which is why TotalComponents is 20.
    /// </summary>
    public static Entitas.IMatcher<EffectEntity> TempStatModify {
        get {
            if (_matcherTempStatModify == null) {
                var matcher = (Entitas.Matcher<EffectEntity>)Entitas.Matcher<EffectEntity>.AllOf(EffectComponentsLookup.TempStatModify);
                matcher.componentNames = EffectComponentsLookup.componentNames;
                _matcherTempStatModify = matcher;
            }

            return _matcherTempStatModify;
        }
    }

    /// <summary>
    /// Builds an all-of matcher over raw indices; it is created anew on every call and has no
    /// component names attached.
    /// </summary>
    public static Entitas.IAllOfMatcher<EffectEntity> AllOf(params int[] indices) {
        // Indices are raw EffectComponentsLookup constants; for example,
        // AllOf(EffectComponentsLookup.Effect, EffectComponentsLookup.EffectTimer) matches
        // entities carrying both slot 5 and slot 8.
        return Entitas.Matcher<EffectEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines single-component matchers; NoneOf can be chained on the result.
    /// </summary>
    public static Entitas.IAllOfMatcher<EffectEntity> AllOf(params Entitas.IMatcher<EffectEntity>[] matchers) {
        // Each argument must cover exactly one index, as every cached getter above does; names
        // come from the arguments, so the result prints component names.
        return Entitas.Matcher<EffectEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity carrying at least one of the given slots; like the int AllOf, it builds a
    /// new, unnamed matcher on each call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<EffectEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<EffectEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of counterpart of the matcher-based AllOf; keep the result if it is needed more than
    /// once, since each call builds a new matcher.
    /// </summary>
    public static Entitas.IAnyOfMatcher<EffectEntity> AnyOf(params Entitas.IMatcher<EffectEntity>[] matchers) {
        return Entitas.Matcher<EffectEntity>.AnyOf(matchers);
    }
}
