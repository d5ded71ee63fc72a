/// <summary>
/// Holds one cached all-of matcher per Game component index, used to build groups on GameContext.
/// AllOf and AnyOf combine them; each single matcher selects entities that carry that component.
/// </summary>
public sealed class GameMatcher {

    /// <summary>
    /// Builds a fresh all-of matcher from raw GameComponentsLookup indices on every call, without
    /// component names; for example, AllOf(GameComponentsLookup.Unit,
    /// GameComponentsLookup.Position) selects entities carrying both.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges cached matchers such as Unit and Health into one all-of matcher. Entitas rejects an
    /// argument that covers more than one index, and each getter below covers exactly one, so their
    /// names carry over to the result.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Any-of form over raw indices; like the int AllOf it allocates a new, unnamed matcher each
    /// time, so callers that reuse it should keep the result.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of form over cached matchers; for example, AnyOf(Ally, Enemy) selects entities holding
    /// either index or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Static and initially null; the AcademyHeroSelect getter fills it once, and every later read
    /// returns that object.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAcademyHeroSelect;

    /// <summary>
    /// The first read finds the field null, builds an all-of matcher over the AcademyHeroSelect
    /// index and stores it; later reads return that cached matcher unchanged.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AcademyHeroSelect {
        get {
            if (_matcherAcademyHeroSelect == null) {
                // The cast gives access to componentNames on the concrete Matcher class, which the
                // next line assigns.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AcademyHeroSelect);
                // The names array lets the matcher show readable component names instead of bare
                // index numbers, for example when it is printed.
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAcademyHeroSelect = matcher;
            }

            return _matcherAcademyHeroSelect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAcademyHeroSelectListener;

    /// <summary>
    /// Selects entities carrying AcademyHeroSelectListenerComponent, whose list holds
    /// IAcademyHeroSelectListener callbacks; broadcast event systems here build their listener
    /// group from matchers of this kind.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AcademyHeroSelectListener {
        get {
            if (_matcherAcademyHeroSelectListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AcademyHeroSelectListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAcademyHeroSelectListener = matcher;
            }

            return _matcherAcademyHeroSelectListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAllyListener;

    /// <summary>
    /// Pairs with the Ally getter further down: Ally selects entities with that index, and
    /// AllyListener selects the entities holding IAllyListener callbacks.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AllyListener {
        get {
            if (_matcherAllyListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AllyListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAllyListener = matcher;
            }

            return _matcherAllyListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherArea;

    /// <summary>
    /// Matches on the presence of the Area index only; component field values play no part in
    /// matching.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Area {
        get {
            if (_matcherArea == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Area);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherArea = matcher;
            }

            return _matcherArea;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAreaListener;

    /// <summary>
    /// Entities holding IAreaListener callbacks; a group built from this matcher changes as
    /// listener components are added to or removed from entities.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AreaListener {
        get {
            if (_matcherAreaListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AreaListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAreaListener = matcher;
            }

            return _matcherAreaListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherArena;

    /// <summary>
    /// Declared next to ArenaListener. The order of getters in this class has no effect, since each
    /// one reads only its own static field.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Arena {
        get {
            if (_matcherArena == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Arena);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherArena = matcher;
            }

            return _matcherArena;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherArenaListener;

    /// <summary>
    /// Selects carriers of ArenaListenerComponent; as with every getter here, repeated reads cost
    /// only a null check once the matcher exists.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ArenaListener {
        get {
            if (_matcherArenaListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ArenaListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherArenaListener = matcher;
            }

            return _matcherArenaListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAssignedGroupListener;

    /// <summary>
    /// Covers subscribers to additions and replacements of AssignedGroup; removal subscribers are
    /// selected separately by AssignedGroupRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AssignedGroupListener {
        get {
            if (_matcherAssignedGroupListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AssignedGroupListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAssignedGroupListener = matcher;
            }

            return _matcherAssignedGroupListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAssignedGroupRemovedListener;

    /// <summary>
    /// Removal-side matcher. Entities found through it hold IAssignedGroupRemovedListener callbacks
    /// and are distinct from those matched by AssignedGroupListener, unless an entity carries both
    /// components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AssignedGroupRemovedListener {
        get {
            if (_matcherAssignedGroupRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AssignedGroupRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAssignedGroupRemovedListener = matcher;
            }

            return _matcherAssignedGroupRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackingListener;

    /// <summary>
    /// The index comes from GameComponentsLookup.AttackingListener, so renumbering components there
    /// changes what this matcher selects without any edit here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackingListener {
        get {
            if (_matcherAttackingListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackingListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackingListener = matcher;
            }

            return _matcherAttackingListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackingRemovedListener;

    /// <summary>
    /// Matches entities subscribed to removals of Attacking; an entity holding both
    /// AttackingListener and this component appears in both groups.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackingRemovedListener {
        get {
            if (_matcherAttackingRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackingRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackingRemovedListener = matcher;
            }

            return _matcherAttackingRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackListener;

    /// <summary>
    /// Uses a different index from AttackingListener: Attack and Attacking have separate listener
    /// components and separate callback lists.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackListener {
        get {
            if (_matcherAttackListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackListener = matcher;
            }

            return _matcherAttackListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackSpeedModifier;

    /// <summary>
    /// Plain component matcher; GameMatcher.AllOf(AttackSpeedModifier, Unit), for example, selects
    /// entities carrying both indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackSpeedModifier {
        get {
            if (_matcherAttackSpeedModifier == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackSpeedModifier);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackSpeedModifier = matcher;
            }

            return _matcherAttackSpeedModifier;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleCompletedListener;

    /// <summary>
    /// Selects IBattleCompletedListener holders; BattleCompleted itself is matched by a separate
    /// getter further down.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleCompletedListener {
        get {
            if (_matcherBattleCompletedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleCompletedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleCompletedListener = matcher;
            }

            return _matcherBattleCompletedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleStartCountdownListener;

    /// <summary>
    /// Entities registered for additions or replacements of BattleStartCountdown; the removal side
    /// has its own getter below.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleStartCountdownListener {
        get {
            if (_matcherBattleStartCountdownListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleStartCountdownListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleStartCountdownListener = matcher;
            }

            return _matcherBattleStartCountdownListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleStartCountdownRemovedListener;

    /// <summary>
    /// Removal subscribers for BattleStartCountdown, matching how DropHereUiRemovedEventSystem
    /// groups on its own removed-listener matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleStartCountdownRemovedListener {
        get {
            if (_matcherBattleStartCountdownRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleStartCountdownRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleStartCountdownRemovedListener = matcher;
            }

            return _matcherBattleStartCountdownRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBuilding;

    /// <summary>
    /// Selects every entity carrying the Building index, whatever else it holds; to exclude
    /// entities, chain NoneOf on a combined AllOf result.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Building {
        get {
            if (_matcherBuilding == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Building);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBuilding = matcher;
            }

            return _matcherBuilding;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBuildingListener;

    /// <summary>
    /// BuildingListenerComponent holders; the component holds a list, so one entity can register
    /// many IBuildingListener callbacks and still appears in the group once.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BuildingListener {
        get {
            if (_matcherBuildingListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BuildingListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBuildingListener = matcher;
            }

            return _matcherBuildingListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBurningListener;

    /// <summary>
    /// Selects entities whose BurningListenerComponent list receives Burning additions; it stays
    /// separate from the Burning matcher itself.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BurningListener {
        get {
            if (_matcherBurningListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BurningListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBurningListener = matcher;
            }

            return _matcherBurningListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBurningRemovedListener;

    /// <summary>
    /// Removal counterpart of BurningListener; the two matchers use different indices, so each
    /// produces its own group.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BurningRemovedListener {
        get {
            if (_matcherBurningRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BurningRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBurningRemovedListener = matcher;
            }

            return _matcherBurningRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCameraBounds;

    /// <summary>
    /// Single-index matcher for CameraBounds, built the first time any code reads it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CameraBounds {
        get {
            if (_matcherCameraBounds == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CameraBounds);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCameraBounds = matcher;
            }

            return _matcherCameraBounds;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCamera;

    /// <summary>
    /// Matches entities with the Camera index. Repeated GetGroup calls with this one cached
    /// instance are served the same group by the context.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Camera {
        get {
            if (_matcherCamera == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Camera);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCamera = matcher;
            }

            return _matcherCamera;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCampArea;

    /// <summary>
    /// CampArea uses its own index, unrelated to Area and ChestArea, so the three matchers select
    /// independent sets of entities.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CampArea {
        get {
            if (_matcherCampArea == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CampArea);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCampArea = matcher;
            }

            return _matcherCampArea;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCheckAutoBattle;

    /// <summary>
    /// Cached like the rest; once the field is set, the null branch never runs again for
    /// CheckAutoBattle.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CheckAutoBattle {
        get {
            if (_matcherCheckAutoBattle == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CheckAutoBattle);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCheckAutoBattle = matcher;
            }

            return _matcherCheckAutoBattle;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChestArea;

    /// <summary>
    /// Selects ChestArea carriers; combining with Chest through AllOf requires both indices on one
    /// entity.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChestArea {
        get {
            if (_matcherChestArea == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ChestArea);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChestArea = matcher;
            }

            return _matcherChestArea;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChest;

    /// <summary>
    /// Presence matcher for Chest; ChestListener and ChestRemovedListener select the subscribers,
    /// not the chests.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Chest {
        get {
            if (_matcherChest == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Chest);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChest = matcher;
            }

            return _matcherChest;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChestListener;

    /// <summary>
    /// Entities holding IChestListener callbacks, notified on Chest additions.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChestListener {
        get {
            if (_matcherChestListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ChestListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChestListener = matcher;
            }

            return _matcherChestListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChestRemovedListener;

    /// <summary>
    /// Selects removal subscribers for Chest; an entity must carry ChestRemovedListenerComponent
    /// itself to be matched.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChestRemovedListener {
        get {
            if (_matcherChestRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ChestRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChestRemovedListener = matcher;
            }

            return _matcherChestRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollectListener;

    /// <summary>
    /// Matches holders of ICollectListener callbacks; it is distinct from CollectResourceListener,
    /// which uses another index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CollectListener {
        get {
            if (_matcherCollectListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CollectListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollectListener = matcher;
            }

            return _matcherCollectListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollectResourceListener;

    /// <summary>
    /// Add-side subscribers for CollectResource; its removal side is
    /// CollectResourceRemovedListener, right below.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CollectResourceListener {
        get {
            if (_matcherCollectResourceListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CollectResourceListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollectResourceListener = matcher;
            }

            return _matcherCollectResourceListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollectResourceRemovedListener;

    /// <summary>
    /// CollectResourceRemovedEventSystem builds its listener group from this matcher in its
    /// constructor, and every entity in that group is told of each removal.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CollectResourceRemovedListener {
        get {
            if (_matcherCollectResourceRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CollectResourceRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollectResourceRemovedListener = matcher;
            }

            return _matcherCollectResourceRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCreateChest;

    /// <summary>
    /// Presence matcher for CreateChest, built lazily from GameComponentsLookup.CreateChest.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CreateChest {
        get {
            if (_matcherCreateChest == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CreateChest);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCreateChest = matcher;
            }

            return _matcherCreateChest;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamageListener;

    /// <summary>
    /// Selects DamageListenerComponent holders; the Damage component itself is matched by the
    /// Damage getter.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DamageListener {
        get {
            if (_matcherDamageListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DamageListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamageListener = matcher;
            }

            return _matcherDamageListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDeadListener;

    /// <summary>
    /// Entities carrying IDeadListener callbacks; the Dead getter below matches the component they
    /// listen to.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DeadListener {
        get {
            if (_matcherDeadListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DeadListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDeadListener = matcher;
            }

            return _matcherDeadListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDestroyed;

    /// <summary>
    /// DestroyedComponent has no fields, so matching here just means the flag is set on the entity.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Destroyed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDestroyedListener;

    /// <summary>
    /// Selects entities holding IDestroyedListener callbacks, the listener storage paired with
    /// DestroyedComponent's self-targeted event.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DestroyedListener {
        get {
            if (_matcherDestroyedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DestroyedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroyedListener = matcher;
            }

            return _matcherDestroyedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDraggable;

    /// <summary>
    /// Presence matcher for Draggable; a collector from Draggable.Added() would gather entities as
    /// they become draggable.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Draggable {
        get {
            if (_matcherDraggable == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Draggable);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDraggable = matcher;
            }

            return _matcherDraggable;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDraggableListener;

    /// <summary>
    /// Holders of IDraggableListener callbacks; being in this group says nothing about whether the
    /// entity itself is Draggable.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DraggableListener {
        get {
            if (_matcherDraggableListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DraggableListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDraggableListener = matcher;
            }

            return _matcherDraggableListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDropChestListener;

    /// <summary>
    /// Selects DropChestListenerComponent holders; DropChest is matched by its own getter.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DropChestListener {
        get {
            if (_matcherDropChestListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DropChestListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDropChestListener = matcher;
            }

            return _matcherDropChestListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEffectAddedListener;

    /// <summary>
    /// Entities holding IEffectAddedListener callbacks. Note that EffectAdded is a game component
    /// with its own index, separate from the Effect context's components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EffectAddedListener {
        get {
            if (_matcherEffectAddedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EffectAddedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEffectAddedListener = matcher;
            }

            return _matcherEffectAddedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEffectRemovedListener;

    /// <summary>
    /// Selects IEffectRemovedListener holders, the counterpart of EffectAddedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EffectRemovedListener {
        get {
            if (_matcherEffectRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EffectRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEffectRemovedListener = matcher;
            }

            return _matcherEffectRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEnemyListener;

    /// <summary>
    /// EnemyEventSystem groups on this matcher. The group is taken once in the constructor and read
    /// with GetEntities on each Execute, so listener entities added later are still reached.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EnemyListener {
        get {
            if (_matcherEnemyListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EnemyListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEnemyListener = matcher;
            }

            return _matcherEnemyListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEquipmentListener;

    /// <summary>
    /// Holders of IEquipmentListener callbacks; Equipment is matched further down.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EquipmentListener {
        get {
            if (_matcherEquipmentListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EquipmentListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEquipmentListener = matcher;
            }

            return _matcherEquipmentListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecutedEffectsListener;

    /// <summary>
    /// Selects ExecutedEffectsListenerComponent holders, notified about the ExecutedEffects
    /// component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExecutedEffectsListener {
        get {
            if (_matcherExecutedEffectsListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExecutedEffectsListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecutedEffectsListener = matcher;
            }

            return _matcherExecutedEffectsListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFinaliseMerge;

    /// <summary>
    /// Presence matcher for FinaliseMerge, cached in its static field after the first read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FinaliseMerge {
        get {
            if (_matcherFinaliseMerge == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FinaliseMerge);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFinaliseMerge = matcher;
            }

            return _matcherFinaliseMerge;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFlyingListener;

    /// <summary>
    /// Subscribers to Flying additions; an entity can carry this and FlyingRemovedListener at once.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FlyingListener {
        get {
            if (_matcherFlyingListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FlyingListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFlyingListener = matcher;
            }

            return _matcherFlyingListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFlyingRemovedListener;

    /// <summary>
    /// Removal subscribers for Flying, in a group separate from FlyingListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FlyingRemovedListener {
        get {
            if (_matcherFlyingRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FlyingRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFlyingRemovedListener = matcher;
            }

            return _matcherFlyingRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTapable;

    /// <summary>
    /// Placed among unrelated getters here; the position of a getter in this class does not affect
    /// its index or behaviour.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Tapable {
        get {
            if (_matcherTapable == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Tapable);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTapable = matcher;
            }

            return _matcherTapable;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollectResource;

    /// <summary>
    /// CollectResourceRemovedEventSystem calls Removed() on this matcher to build its collector, so
    /// an entity is collected when it stops matching, that is, when it loses CollectResource.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CollectResource {
        get {
            if (_matcherCollectResource == null) {
                // The index is read from GameComponentsLookup at first access; the componentNames
                // array must contain an entry at that index.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CollectResource);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollectResource = matcher;
            }

            return _matcherCollectResource;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameStationaryListener;

    /// <summary>
    /// Game-context stationary subscribers; the config context keeps its own listener on config
    /// entities.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameStationaryListener {
        get {
            if (_matcherGameStationaryListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameStationaryListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameStationaryListener = matcher;
            }

            return _matcherGameStationaryListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameStationaryRemovedListener;

    /// <summary>
    /// Removal-side subscribers for the game-context Stationary component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameStationaryRemovedListener {
        get {
            if (_matcherGameStationaryRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameStationaryRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameStationaryRemovedListener = matcher;
            }

            return _matcherGameStationaryRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAddAbilityCmd;

    /// <summary>
    /// Matches entities carrying AddAbilityCmd; as a single-index matcher it can be combined
    /// through the matcher-based AllOf.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AddAbilityCmd {
        get {
            if (_matcherAddAbilityCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AddAbilityCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAddAbilityCmd = matcher;
            }

            return _matcherAddAbilityCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecuteAbilityEffectCmd;

    /// <summary>
    /// Presence matcher for ExecuteAbilityEffectCmd, built once and then shared.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExecuteAbilityEffectCmd {
        get {
            if (_matcherExecuteAbilityEffectCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExecuteAbilityEffectCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecuteAbilityEffectCmd = matcher;
            }

            return _matcherExecuteAbilityEffectCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecutedEffects;

    /// <summary>
    /// Selects ExecutedEffects carriers; listeners for it are found through
    /// ExecutedEffectsListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExecutedEffects {
        get {
            if (_matcherExecutedEffects == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExecutedEffects);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecutedEffects = matcher;
            }

            return _matcherExecutedEffects;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOnAttackTrigger;

    /// <summary>
    /// One of six trigger matchers (OnAttack, OnDamaged, OnDeath, OnKill, OnPassive, OnStart), each
    /// over its own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OnAttackTrigger {
        get {
            if (_matcherOnAttackTrigger == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OnAttackTrigger);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOnAttackTrigger = matcher;
            }

            return _matcherOnAttackTrigger;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOnDamagedTrigger;

    /// <summary>
    /// AnyOf(OnAttackTrigger, OnDamagedTrigger) would select entities holding either trigger, built
    /// from these cached instances.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OnDamagedTrigger {
        get {
            if (_matcherOnDamagedTrigger == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OnDamagedTrigger);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOnDamagedTrigger = matcher;
            }

            return _matcherOnDamagedTrigger;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOnDeathTrigger;

    /// <summary>
    /// Presence matcher for OnDeathTrigger; separate from Dead and Killed, which have their own
    /// indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OnDeathTrigger {
        get {
            if (_matcherOnDeathTrigger == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OnDeathTrigger);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOnDeathTrigger = matcher;
            }

            return _matcherOnDeathTrigger;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOnKillTrigger;

    /// <summary>
    /// Matches OnKillTrigger carriers, cached on first read like the other trigger matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OnKillTrigger {
        get {
            if (_matcherOnKillTrigger == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OnKillTrigger);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOnKillTrigger = matcher;
            }

            return _matcherOnKillTrigger;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOnPassiveTrigger;

    /// <summary>
    /// Selects entities holding OnPassiveTrigger.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OnPassiveTrigger {
        get {
            if (_matcherOnPassiveTrigger == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OnPassiveTrigger);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOnPassiveTrigger = matcher;
            }

            return _matcherOnPassiveTrigger;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOnStartTrigger;

    /// <summary>
    /// Last of the trigger matchers; like the others, it never matches on component values.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OnStartTrigger {
        get {
            if (_matcherOnStartTrigger == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OnStartTrigger);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOnStartTrigger = matcher;
            }

            return _matcherOnStartTrigger;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAssignedGroup;

    /// <summary>
    /// Presence matcher for AssignedGroup; its listener matchers are AssignedGroupListener and
    /// AssignedGroupRemovedListener above.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AssignedGroup {
        get {
            if (_matcherAssignedGroup == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AssignedGroup);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAssignedGroup = matcher;
            }

            return _matcherAssignedGroup;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBarrack;

    /// <summary>
    /// Matches Barrack carriers through GameComponentsLookup.Barrack.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Barrack {
        get {
            if (_matcherBarrack == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Barrack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBarrack = matcher;
            }

            return _matcherBarrack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAlly;

    /// <summary>
    /// Selects entities with the Ally index. Ally and Enemy use separate indices, so an entity may
    /// match both unless NoneOf is used to exclude one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Ally {
        get {
            if (_matcherAlly == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Ally);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAlly = matcher;
            }

            return _matcherAlly;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttack;

    /// <summary>
    /// Matches the Attack component; Attacker, Attacking and AttackTimer each use their own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Attack {
        get {
            if (_matcherAttack == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Attack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttack = matcher;
            }

            return _matcherAttack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttacker;

    /// <summary>
    /// Presence matcher for Attacker, distinct from Attack and Attacking.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Attacker {
        get {
            if (_matcherAttacker == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Attacker);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttacker = matcher;
            }

            return _matcherAttacker;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttacking;

    /// <summary>
    /// Selects Attacking carriers; subscribers to its changes are matched by AttackingListener and
    /// AttackingRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Attacking {
        get {
            if (_matcherAttacking == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Attacking);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttacking = matcher;
            }

            return _matcherAttacking;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackTimer;

    /// <summary>
    /// Matches AttackTimer holders; built once, then returned on every read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackTimer {
        get {
            if (_matcherAttackTimer == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackTimer);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackTimer = matcher;
            }

            return _matcherAttackTimer;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAutoBattled;

    /// <summary>
    /// Presence matcher for AutoBattled.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AutoBattled {
        get {
            if (_matcherAutoBattled == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AutoBattled);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAutoBattled = matcher;
            }

            return _matcherAutoBattled;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleActive;

    /// <summary>
    /// Matches BattleActive carriers, lazily built like every other getter.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleActive {
        get {
            if (_matcherBattleActive == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleActive);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleActive = matcher;
            }

            return _matcherBattleActive;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleCompleted;

    /// <summary>
    /// Selects BattleCompleted carriers; its subscribers are matched by BattleCompletedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleCompleted {
        get {
            if (_matcherBattleCompleted == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleCompleted);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleCompleted = matcher;
            }

            return _matcherBattleCompleted;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleInfo;

    /// <summary>
    /// Presence matcher for BattleInfo.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleInfo {
        get {
            if (_matcherBattleInfo == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleInfo);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleInfo = matcher;
            }

            return _matcherBattleInfo;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleNumber;

    /// <summary>
    /// Matches BattleNumber holders regardless of the value stored in the component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleNumber {
        get {
            if (_matcherBattleNumber == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleNumber);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleNumber = matcher;
            }

            return _matcherBattleNumber;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleSession;

    /// <summary>
    /// Presence matcher for BattleSession, cached after the first read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleSession {
        get {
            if (_matcherBattleSession == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleSession);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleSession = matcher;
            }

            return _matcherBattleSession;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleStartCountdown;

    /// <summary>
    /// Selects BattleStartCountdown carriers; its add and removal subscribers have separate
    /// matchers above.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleStartCountdown {
        get {
            if (_matcherBattleStartCountdown == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleStartCountdown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleStartCountdown = matcher;
            }

            return _matcherBattleStartCountdown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBlockAttacking;

    /// <summary>
    /// Matches BlockAttacking; AllOf(Attacker, BlockAttacking) selects entities holding both
    /// indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BlockAttacking {
        get {
            if (_matcherBlockAttacking == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BlockAttacking);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBlockAttacking = matcher;
            }

            return _matcherBlockAttacking;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBlockMovement;

    /// <summary>
    /// Presence matcher for BlockMovement, separate from Movement and Moving.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BlockMovement {
        get {
            if (_matcherBlockMovement == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BlockMovement);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBlockMovement = matcher;
            }

            return _matcherBlockMovement;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamage;

    /// <summary>
    /// Matches Damage carriers; DamageListener selects the subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Damage {
        get {
            if (_matcherDamage == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Damage);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamage = matcher;
            }

            return _matcherDamage;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamageModifier;

    /// <summary>
    /// Presence matcher for DamageModifier, a separate index from Damage.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DamageModifier {
        get {
            if (_matcherDamageModifier == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DamageModifier);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamageModifier = matcher;
            }

            return _matcherDamageModifier;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDead;

    /// <summary>
    /// Selects Dead carriers; DeadListener matches their subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Dead {
        get {
            if (_matcherDead == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Dead);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDead = matcher;
            }

            return _matcherDead;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDroppedGold;

    /// <summary>
    /// Matches DroppedGold holders.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DroppedGold {
        get {
            if (_matcherDroppedGold == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DroppedGold);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDroppedGold = matcher;
            }

            return _matcherDroppedGold;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEnemy;

    /// <summary>
    /// EnemyEventSystem builds its collector from Enemy.Added(), so an entity is gathered when it
    /// starts matching, that is, when it gains the Enemy flag.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Enemy {
        get {
            if (_matcherEnemy == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Enemy);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEnemy = matcher;
            }

            return _matcherEnemy;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEnterBattleCmd;

    /// <summary>
    /// Presence matcher for EnterBattleCmd.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EnterBattleCmd {
        get {
            if (_matcherEnterBattleCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EnterBattleCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEnterBattleCmd = matcher;
            }

            return _matcherEnterBattleCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealth;

    /// <summary>
    /// Matches Health carriers whatever value the component holds; HealthListener selects
    /// subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Health {
        get {
            if (_matcherHealth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Health);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealth = matcher;
            }

            return _matcherHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealthResistance;

    /// <summary>
    /// Game-context HealthResistance; the Effect context's HealthResistanceEffect is a different
    /// component in a different context.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HealthResistance {
        get {
            if (_matcherHealthResistance == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HealthResistance);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealthResistance = matcher;
            }

            return _matcherHealthResistance;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHit;

    /// <summary>
    /// Presence matcher for Hit.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Hit {
        get {
            if (_matcherHit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Hit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHit = matcher;
            }

            return _matcherHit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInBattle;

    /// <summary>
    /// Selects InBattle carriers; InBattleListener and InBattleRemovedListener select subscribers
    /// to its addition and removal.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> InBattle {
        get {
            if (_matcherInBattle == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InBattle);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInBattle = matcher;
            }

            return _matcherInBattle;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherKilled;

    /// <summary>
    /// Matches Killed, an index separate from Dead.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Killed {
        get {
            if (_matcherKilled == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Killed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherKilled = matcher;
            }

            return _matcherKilled;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLoadBattle;

    /// <summary>
    /// Presence matcher for LoadBattle; LoadBattleListener matches its subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> LoadBattle {
        get {
            if (_matcherLoadBattle == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LoadBattle);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLoadBattle = matcher;
            }

            return _matcherLoadBattle;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMeleeAttack;

    /// <summary>
    /// Matches MeleeAttack carriers; RangedAttack uses a different index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MeleeAttack {
        get {
            if (_matcherMeleeAttack == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MeleeAttack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMeleeAttack = matcher;
            }

            return _matcherMeleeAttack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMovement;

    /// <summary>
    /// Presence matcher for Movement, separate from Moving and MoveToArea.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Movement {
        get {
            if (_matcherMovement == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Movement);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMovement = matcher;
            }

            return _matcherMovement;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoveToArea;

    /// <summary>
    /// Matches MoveToArea holders.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoveToArea {
        get {
            if (_matcherMoveToArea == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveToArea);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoveToArea = matcher;
            }

            return _matcherMoveToArea;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoveToAreaSpeed;

    /// <summary>
    /// Selects MoveToAreaSpeed carriers; AllOf(MoveToArea, MoveToAreaSpeed) requires both indices
    /// on one entity.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoveToAreaSpeed {
        get {
            if (_matcherMoveToAreaSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveToAreaSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoveToAreaSpeed = matcher;
            }

            return _matcherMoveToAreaSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoving;

    /// <summary>
    /// Matches Moving; MovingListener and MovingRemovedListener select its subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Moving {
        get {
            if (_matcherMoving == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Moving);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoving = matcher;
            }

            return _matcherMoving;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMultiTargetProjectile;

    /// <summary>
    /// One of the projectile matchers, alongside NormalProjectile, PiercingProjectile and
    /// Projectile, each over its own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MultiTargetProjectile {
        get {
            if (_matcherMultiTargetProjectile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MultiTargetProjectile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMultiTargetProjectile = matcher;
            }

            return _matcherMultiTargetProjectile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNextBattleTimer;

    /// <summary>
    /// Presence matcher for NextBattleTimer; its add and removal subscribers have matchers further
    /// down.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> NextBattleTimer {
        get {
            if (_matcherNextBattleTimer == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextBattleTimer);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextBattleTimer = matcher;
            }

            return _matcherNextBattleTimer;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNormalProjectile;

    /// <summary>
    /// Matches NormalProjectile carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> NormalProjectile {
        get {
            if (_matcherNormalProjectile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NormalProjectile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNormalProjectile = matcher;
            }

            return _matcherNormalProjectile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPiercingProjectile;

    /// <summary>
    /// Selects PiercingProjectile holders; AnyOf(NormalProjectile, PiercingProjectile,
    /// MultiTargetProjectile) selects any of the three.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PiercingProjectile {
        get {
            if (_matcherPiercingProjectile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PiercingProjectile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPiercingProjectile = matcher;
            }

            return _matcherPiercingProjectile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherProjectile;

    /// <summary>
    /// Matches the Projectile index on its own, independent of the more specific projectile
    /// indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Projectile {
        get {
            if (_matcherProjectile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Projectile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherProjectile = matcher;
            }

            return _matcherProjectile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRangedAttack;

    /// <summary>
    /// Presence matcher for RangedAttack.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RangedAttack {
        get {
            if (_matcherRangedAttack == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RangedAttack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRangedAttack = matcher;
            }

            return _matcherRangedAttack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpeedUp;

    /// <summary>
    /// Matches SpeedUp; SpeedUpListener and SpeedUpRemovedListener select its subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SpeedUp {
        get {
            if (_matcherSpeedUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SpeedUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeedUp = matcher;
            }

            return _matcherSpeedUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherStationary;

    /// <summary>
    /// Game-context Stationary; ConfigStationaryRemovedEventSystem uses the config context's own
    /// Stationary matcher, and the two never select each other's entities.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Stationary {
        get {
            if (_matcherStationary == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Stationary);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherStationary = matcher;
            }

            return _matcherStationary;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTarget;

    /// <summary>
    /// Matches Target carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Target {
        get {
            if (_matcherTarget == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Target);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTarget = matcher;
            }

            return _matcherTarget;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnit;

    /// <summary>
    /// Presence matcher for Unit, often a base for combined AllOf matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Unit {
        get {
            if (_matcherUnit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Unit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnit = matcher;
            }

            return _matcherUnit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleGroup;

    /// <summary>
    /// Matches BattleGroup, a separate index from BattleGroupMember.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleGroup {
        get {
            if (_matcherBattleGroup == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleGroup);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleGroup = matcher;
            }

            return _matcherBattleGroup;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBattleGroupMember;

    /// <summary>
    /// Selects BattleGroupMember carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BattleGroupMember {
        get {
            if (_matcherBattleGroupMember == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BattleGroupMember);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBattleGroupMember = matcher;
            }

            return _matcherBattleGroupMember;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBuildingTile;

    /// <summary>
    /// Presence matcher for BuildingTile, separate from Building.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BuildingTile {
        get {
            if (_matcherBuildingTile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BuildingTile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBuildingTile = matcher;
            }

            return _matcherBuildingTile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollect;

    /// <summary>
    /// Matches Collect, distinct from CollectResource.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Collect {
        get {
            if (_matcherCollect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Collect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollect = matcher;
            }

            return _matcherCollect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLevel;

    /// <summary>
    /// Selects Level carriers regardless of their value; LevelListener matches subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Level {
        get {
            if (_matcherLevel == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Level);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLevel = matcher;
            }

            return _matcherLevel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBurning;

    /// <summary>
    /// Presence matcher for Burning, the component watched by BurningListener and
    /// BurningRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Burning {
        get {
            if (_matcherBurning == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Burning);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBurning = matcher;
            }

            return _matcherBurning;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEffectAdded;

    /// <summary>
    /// Matches EffectAdded, the component watched by EffectAddedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EffectAdded {
        get {
            if (_matcherEffectAdded == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EffectAdded);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEffectAdded = matcher;
            }

            return _matcherEffectAdded;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEffectRemoved;

    /// <summary>
    /// Selects EffectRemoved carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EffectRemoved {
        get {
            if (_matcherEffectRemoved == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EffectRemoved);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEffectRemoved = matcher;
            }

            return _matcherEffectRemoved;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEffects;

    /// <summary>
    /// Matches the game-context Effects component, not any component of the Effect context.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Effects {
        get {
            if (_matcherEffects == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Effects);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEffects = matcher;
            }

            return _matcherEffects;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFlying;

    /// <summary>
    /// Presence matcher for Flying.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Flying {
        get {
            if (_matcherFlying == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Flying);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFlying = matcher;
            }

            return _matcherFlying;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealed;

    /// <summary>
    /// Matches Healed; HealedListener selects its subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Healed {
        get {
            if (_matcherHealed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Healed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealed = matcher;
            }

            return _matcherHealed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPoisoned;

    /// <summary>
    /// Selects Poisoned carriers; PoisonedListener and PoisonedRemovedListener match subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Poisoned {
        get {
            if (_matcherPoisoned == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Poisoned);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPoisoned = matcher;
            }

            return _matcherPoisoned;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFarm;

    /// <summary>
    /// Presence matcher for Farm.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Farm {
        get {
            if (_matcherFarm == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Farm);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFarm = matcher;
            }

            return _matcherFarm;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCloud;

    /// <summary>
    /// Matches Cloud carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Cloud {
        get {
            if (_matcherCloud == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Cloud);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCloud = matcher;
            }

            return _matcherCloud;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDropChest;

    /// <summary>
    /// Selects DropChest holders.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DropChest {
        get {
            if (_matcherDropChest == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DropChest);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDropChest = matcher;
            }

            return _matcherDropChest;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAutoEquipCmd;

    /// <summary>
    /// Presence matcher for AutoEquipCmd.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AutoEquipCmd {
        get {
            if (_matcherAutoEquipCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AutoEquipCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAutoEquipCmd = matcher;
            }

            return _matcherAutoEquipCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEquipItemCmd;

    /// <summary>
    /// Matches EquipItemCmd carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EquipItemCmd {
        get {
            if (_matcherEquipItemCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EquipItemCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEquipItemCmd = matcher;
            }

            return _matcherEquipItemCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEquipment;

    /// <summary>
    /// Selects Equipment carriers; EquipmentListener matches subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Equipment {
        get {
            if (_matcherEquipment == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Equipment);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEquipment = matcher;
            }

            return _matcherEquipment;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnEquipAllCmd;

    /// <summary>
    /// Presence matcher for UnEquipAllCmd, a separate index from UnEquipItemCmd.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnEquipAllCmd {
        get {
            if (_matcherUnEquipAllCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnEquipAllCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnEquipAllCmd = matcher;
            }

            return _matcherUnEquipAllCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnEquipItemCmd;

    /// <summary>
    /// Matches UnEquipItemCmd.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnEquipItemCmd {
        get {
            if (_matcherUnEquipItemCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnEquipItemCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnEquipItemCmd = matcher;
            }

            return _matcherUnEquipItemCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUpgradeItemsCmd;

    /// <summary>
    /// Selects UpgradeItemsCmd carriers; UpgradeItemsCmdListener matches subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UpgradeItemsCmd {
        get {
            if (_matcherUpgradeItemsCmd == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UpgradeItemsCmd);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUpgradeItemsCmd = matcher;
            }

            return _matcherUpgradeItemsCmd;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVisualEffectMove;

    /// <summary>
    /// Presence matcher for VisualEffectMove, separate from VisualEffect.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> VisualEffectMove {
        get {
            if (_matcherVisualEffectMove == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.VisualEffectMove);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVisualEffectMove = matcher;
            }

            return _matcherVisualEffectMove;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPurchaseTile;

    /// <summary>
    /// Matches PurchaseTile.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PurchaseTile {
        get {
            if (_matcherPurchaseTile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PurchaseTile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPurchaseTile = matcher;
            }

            return _matcherPurchaseTile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherResourceFactory;

    /// <summary>
    /// Selects ResourceFactory carriers; ResourceFactoryListener matches subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ResourceFactory {
        get {
            if (_matcherResourceFactory == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ResourceFactory);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherResourceFactory = matcher;
            }

            return _matcherResourceFactory;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelectedBuilding;

    /// <summary>
    /// Presence matcher for SelectedBuilding.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SelectedBuilding {
        get {
            if (_matcherSelectedBuilding == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SelectedBuilding);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelectedBuilding = matcher;
            }

            return _matcherSelectedBuilding;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelectedUnitGroup;

    /// <summary>
    /// Matches SelectedUnitGroup.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SelectedUnitGroup {
        get {
            if (_matcherSelectedUnitGroup == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SelectedUnitGroup);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelectedUnitGroup = matcher;
            }

            return _matcherSelectedUnitGroup;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVFXTime;

    /// <summary>
    /// Selects VFXTime carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> VFXTime {
        get {
            if (_matcherVFXTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.VFXTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVFXTime = matcher;
            }

            return _matcherVFXTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSummoner;

    /// <summary>
    /// Presence matcher for Summoner.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Summoner {
        get {
            if (_matcherSummoner == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Summoner);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSummoner = matcher;
            }

            return _matcherSummoner;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnitGroup;

    /// <summary>
    /// Matches UnitGroup, separate from Unit and SelectedUnitGroup.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnitGroup {
        get {
            if (_matcherUnitGroup == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnitGroup);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnitGroup = matcher;
            }

            return _matcherUnitGroup;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUpgrade;

    /// <summary>
    /// Selects Upgrade carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Upgrade {
        get {
            if (_matcherUpgrade == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Upgrade);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUpgrade = matcher;
            }

            return _matcherUpgrade;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealedListener;

    /// <summary>
    /// Holders of HealedListener callbacks, notified about Healed.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HealedListener {
        get {
            if (_matcherHealedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HealedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealedListener = matcher;
            }

            return _matcherHealedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealthListener;

    /// <summary>
    /// Entities subscribed to Health changes.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HealthListener {
        get {
            if (_matcherHealthListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HealthListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealthListener = matcher;
            }

            return _matcherHealthListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHero;

    /// <summary>
    /// Presence matcher for Hero.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Hero {
        get {
            if (_matcherHero == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Hero);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHero = matcher;
            }

            return _matcherHero;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherId;

    /// <summary>
    /// Matches Id carriers regardless of the stored value.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Id {
        get {
            if (_matcherId == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Id);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInBattleListener;

    /// <summary>
    /// Add-side subscribers for InBattle.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> InBattleListener {
        get {
            if (_matcherInBattleListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InBattleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInBattleListener = matcher;
            }

            return _matcherInBattleListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInBattleRemovedListener;

    /// <summary>
    /// Removal-side subscribers for InBattle.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> InBattleRemovedListener {
        get {
            if (_matcherInBattleRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InBattleRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInBattleRemovedListener = matcher;
            }

            return _matcherInBattleRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLevelListener;

    /// <summary>
    /// Entities holding LevelListener callbacks.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> LevelListener {
        get {
            if (_matcherLevelListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LevelListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLevelListener = matcher;
            }

            return _matcherLevelListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLoadBattleListener;

    /// <summary>
    /// Subscribers for LoadBattle.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> LoadBattleListener {
        get {
            if (_matcherLoadBattleListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LoadBattleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLoadBattleListener = matcher;
            }

            return _matcherLoadBattleListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMergeable;

    /// <summary>
    /// Presence matcher for Mergeable.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Mergeable {
        get {
            if (_matcherMergeable == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Mergeable);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMergeable = matcher;
            }

            return _matcherMergeable;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMergeId;

    /// <summary>
    /// Matches MergeId carriers, a separate index from Mergeable.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MergeId {
        get {
            if (_matcherMergeId == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MergeId);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMergeId = matcher;
            }

            return _matcherMergeId;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoveSpeedModifier;

    /// <summary>
    /// Selects MoveSpeedModifier carriers; its add and removal subscribers have the two matchers
    /// below.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoveSpeedModifier {
        get {
            if (_matcherMoveSpeedModifier == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveSpeedModifier);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoveSpeedModifier = matcher;
            }

            return _matcherMoveSpeedModifier;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoveSpeedModifierListener;

    /// <summary>
    /// Add-side subscribers for MoveSpeedModifier.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoveSpeedModifierListener {
        get {
            if (_matcherMoveSpeedModifierListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveSpeedModifierListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoveSpeedModifierListener = matcher;
            }

            return _matcherMoveSpeedModifierListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoveSpeedModifierRemovedListener;

    /// <summary>
    /// Removal-side subscribers for MoveSpeedModifier.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoveSpeedModifierRemovedListener {
        get {
            if (_matcherMoveSpeedModifierRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveSpeedModifierRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoveSpeedModifierRemovedListener = matcher;
            }

            return _matcherMoveSpeedModifierRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMovingListener;

    /// <summary>
    /// Add-side subscribers for Moving.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MovingListener {
        get {
            if (_matcherMovingListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MovingListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMovingListener = matcher;
            }

            return _matcherMovingListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMovingRemovedListener;

    /// <summary>
    /// Removal-side subscribers for Moving.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MovingRemovedListener {
        get {
            if (_matcherMovingRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MovingRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMovingRemovedListener = matcher;
            }

            return _matcherMovingRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNextBattleTimerListener;

    /// <summary>
    /// Add-side subscribers for NextBattleTimer.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> NextBattleTimerListener {
        get {
            if (_matcherNextBattleTimerListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextBattleTimerListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextBattleTimerListener = matcher;
            }

            return _matcherNextBattleTimerListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNextBattleTimerRemovedListener;

    /// <summary>
    /// Removal-side subscribers for NextBattleTimer.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> NextBattleTimerRemovedListener {
        get {
            if (_matcherNextBattleTimerRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextBattleTimerRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextBattleTimerRemovedListener = matcher;
            }

            return _matcherNextBattleTimerRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOrthographic;

    /// <summary>
    /// Presence matcher for Orthographic.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Orthographic {
        get {
            if (_matcherOrthographic == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Orthographic);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOrthographic = matcher;
            }

            return _matcherOrthographic;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPickUp;

    /// <summary>
    /// Matches PickUp; the two matchers below select its subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PickUp {
        get {
            if (_matcherPickUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PickUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPickUp = matcher;
            }

            return _matcherPickUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPickUpListener;

    /// <summary>
    /// Add-side subscribers for PickUp.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PickUpListener {
        get {
            if (_matcherPickUpListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PickUpListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPickUpListener = matcher;
            }

            return _matcherPickUpListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPickUpRemovedListener;

    /// <summary>
    /// Removal-side subscribers for PickUp.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PickUpRemovedListener {
        get {
            if (_matcherPickUpRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PickUpRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPickUpRemovedListener = matcher;
            }

            return _matcherPickUpRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPoisonedListener;

    /// <summary>
    /// Add-side subscribers for Poisoned.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PoisonedListener {
        get {
            if (_matcherPoisonedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PoisonedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPoisonedListener = matcher;
            }

            return _matcherPoisonedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPoisonedRemovedListener;

    /// <summary>
    /// Removal-side subscribers for Poisoned.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PoisonedRemovedListener {
        get {
            if (_matcherPoisonedRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PoisonedRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPoisonedRemovedListener = matcher;
            }

            return _matcherPoisonedRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPosition;

    /// <summary>
    /// Matches Position carriers regardless of the stored value.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Position {
        get {
            if (_matcherPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPositionListener;

    /// <summary>
    /// Subscribers for Position.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PositionListener {
        get {
            if (_matcherPositionListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PositionListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPositionListener = matcher;
            }

            return _matcherPositionListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPrefab;

    /// <summary>
    /// Presence matcher for Prefab.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Prefab {
        get {
            if (_matcherPrefab == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Prefab);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPrefab = matcher;
            }

            return _matcherPrefab;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPutDown;

    /// <summary>
    /// Matches PutDown; PutDownListener selects its subscribers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PutDown {
        get {
            if (_matcherPutDown == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PutDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPutDown = matcher;
            }

            return _matcherPutDown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPutDownListener;

    /// <summary>
    /// Subscribers for PutDown.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PutDownListener {
        get {
            if (_matcherPutDownListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PutDownListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPutDownListener = matcher;
            }

            return _matcherPutDownListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemainingTime;

    /// <summary>
    /// Matches RemainingTime carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemainingTime {
        get {
            if (_matcherRemainingTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemainingTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemainingTime = matcher;
            }

            return _matcherRemainingTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemainingTimeListener;

    /// <summary>
    /// Add-side subscribers for RemainingTime.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemainingTimeListener {
        get {
            if (_matcherRemainingTimeListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemainingTimeListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemainingTimeListener = matcher;
            }

            return _matcherRemainingTimeListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemainingTimeRemovedListener;

    /// <summary>
    /// Removal-side subscribers for RemainingTime.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemainingTimeRemovedListener {
        get {
            if (_matcherRemainingTimeRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemainingTimeRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemainingTimeRemovedListener = matcher;
            }

            return _matcherRemainingTimeRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherResourceFactoryListener;

    /// <summary>
    /// Subscribers for ResourceFactory.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ResourceFactoryListener {
        get {
            if (_matcherResourceFactoryListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ResourceFactoryListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherResourceFactoryListener = matcher;
            }

            return _matcherResourceFactoryListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRotation;

    /// <summary>
    /// Matches Rotation carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Rotation {
        get {
            if (_matcherRotation == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Rotation);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRotation = matcher;
            }

            return _matcherRotation;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRotationListener;

    /// <summary>
    /// Subscribers for Rotation.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RotationListener {
        get {
            if (_matcherRotationListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RotationListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRotationListener = matcher;
            }

            return _matcherRotationListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScale;

    /// <summary>
    /// Matches Scale carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Scale {
        get {
            if (_matcherScale == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Scale);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScale = matcher;
            }

            return _matcherScale;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScaleListener;

    /// <summary>
    /// Subscribers for Scale.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ScaleListener {
        get {
            if (_matcherScaleListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ScaleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScaleListener = matcher;
            }

            return _matcherScaleListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelectedBuildingListener;

    /// <summary>
    /// Add-side subscribers for SelectedBuilding.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SelectedBuildingListener {
        get {
            if (_matcherSelectedBuildingListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SelectedBuildingListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelectedBuildingListener = matcher;
            }

            return _matcherSelectedBuildingListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelectedBuildingRemovedListener;

    /// <summary>
    /// Removal-side subscribers for SelectedBuilding.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SelectedBuildingRemovedListener {
        get {
            if (_matcherSelectedBuildingRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SelectedBuildingRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelectedBuildingRemovedListener = matcher;
            }

            return _matcherSelectedBuildingRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelectedUnitGroupListener;

    /// <summary>
    /// Add-side subscribers for SelectedUnitGroup.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SelectedUnitGroupListener {
        get {
            if (_matcherSelectedUnitGroupListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SelectedUnitGroupListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelectedUnitGroupListener = matcher;
            }

            return _matcherSelectedUnitGroupListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelectedUnitGroupRemovedListener;

    /// <summary>
    /// Removal-side subscribers for SelectedUnitGroup.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SelectedUnitGroupRemovedListener {
        get {
            if (_matcherSelectedUnitGroupRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SelectedUnitGroupRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelectedUnitGroupRemovedListener = matcher;
            }

            return _matcherSelectedUnitGroupRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpeedUpListener;

    /// <summary>
    /// Add-side subscribers for SpeedUp.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SpeedUpListener {
        get {
            if (_matcherSpeedUpListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SpeedUpListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeedUpListener = matcher;
            }

            return _matcherSpeedUpListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpeedUpRemovedListener;

    /// <summary>
    /// Removal-side subscribers for SpeedUp.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SpeedUpRemovedListener {
        get {
            if (_matcherSpeedUpRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SpeedUpRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeedUpRemovedListener = matcher;
            }

            return _matcherSpeedUpRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTryMerge;

    /// <summary>
    /// Presence matcher for TryMerge, separate from FinaliseMerge.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TryMerge {
        get {
            if (_matcherTryMerge == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TryMerge);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTryMerge = matcher;
            }

            return _matcherTryMerge;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnitInfoSelect;

    /// <summary>
    /// Matches UnitInfoSelect carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnitInfoSelect {
        get {
            if (_matcherUnitInfoSelect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnitInfoSelect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnitInfoSelect = matcher;
            }

            return _matcherUnitInfoSelect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnitInfoSelectListener;

    /// <summary>
    /// Subscribers for UnitInfoSelect.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnitInfoSelectListener {
        get {
            if (_matcherUnitInfoSelectListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnitInfoSelectListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnitInfoSelectListener = matcher;
            }

            return _matcherUnitInfoSelectListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnitItemSelect;

    /// <summary>
    /// Matches UnitItemSelect carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnitItemSelect {
        get {
            if (_matcherUnitItemSelect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnitItemSelect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnitItemSelect = matcher;
            }

            return _matcherUnitItemSelect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnitItemSelectListener;

    /// <summary>
    /// Subscribers for UnitItemSelect.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnitItemSelectListener {
        get {
            if (_matcherUnitItemSelectListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnitItemSelectListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnitItemSelectListener = matcher;
            }

            return _matcherUnitItemSelectListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnitSelect;

    /// <summary>
    /// Presence matcher for UnitSelect.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnitSelect {
        get {
            if (_matcherUnitSelect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnitSelect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnitSelect = matcher;
            }

            return _matcherUnitSelect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUnlockChest;

    /// <summary>
    /// Matches UnlockChest carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UnlockChest {
        get {
            if (_matcherUnlockChest == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UnlockChest);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUnlockChest = matcher;
            }

            return _matcherUnlockChest;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUpgradeItemsCmdListener;

    /// <summary>
    /// Subscribers for UpgradeItemsCmd.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UpgradeItemsCmdListener {
        get {
            if (_matcherUpgradeItemsCmdListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UpgradeItemsCmdListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUpgradeItemsCmdListener = matcher;
            }

            return _matcherUpgradeItemsCmdListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherView;

    /// <summary>
    /// Presence matcher for View.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> View {
        get {
            if (_matcherView == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.View);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherView = matcher;
            }

            return _matcherView;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVisualEffect;

    /// <summary>
    /// Matches VisualEffect carriers, separate from VisualEffectMove.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> VisualEffect {
        get {
            if (_matcherVisualEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.VisualEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVisualEffect = matcher;
            }

            return _matcherVisualEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherWarrior;

    /// <summary>
    /// Matches Warrior carriers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Warrior {
        get {
            if (_matcherWarrior == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Warrior);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherWarrior = matcher;
            }

            return _matcherWarrior;
        }
    }
}
