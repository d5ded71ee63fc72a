/*
 * Gives config entities typed access to the component records that hold game settings: one getter,
 * presence check, Add, Replace and Remove per record, plus boolean properties for marker
 * components. Each Add or Replace looks up its slot through ConfigComponentsLookup, gets an
 * instance for that slot from the Entitas base entity, fills every field from the arguments, then
 * stores it with AddComponent or ReplaceComponent. Add expects the slot to be empty, Replace works
 * either way and Remove expects it to be filled, so callers pick the method by the entity's
 * current state. Two listener slots hold lists that convenience overloads grow and shrink,
 * replacing the component on every change.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Data;
using BrataRen.RaidNation.Features.Item.Components;
using Game.Data.Export;
using UnityEngine;

/// <summary>
/// Entity for configuration records; each setting lives at a fixed component index, and every
/// accessor for one setting must use the same index as its Add, Replace and Remove methods.
/// </summary>
public sealed class ConfigEntity : Entitas.Entity, IBarrackEntity, IFarmEntity, IHeroEntity, IIdEntity, IPrefabEntity, IStationaryEntity, ISummonerEntity {

    /// <summary>
    /// Casts whatever Entitas stores in the AbilityConfig slot. Reading it while the slot is empty
    /// makes the base GetComponent throw, so check hasAbilityConfig first whenever presence is not
    /// certain.
    /// </summary>
    public BrataRen.RaidNation.Ability.AbilityConfigComponent abilityConfig { get { return (BrataRen.RaidNation.Ability.AbilityConfigComponent)GetComponent(ConfigComponentsLookup.AbilityConfig); } }
    /// <summary>
    /// Only a presence test on the slot index. It never creates or reads the component, so it is
    /// the cheap guard to call before the getter, Add or Remove.
    /// </summary>
    public bool hasAbilityConfig { get { return HasComponent(ConfigComponentsLookup.AbilityConfig); } }

    /// <summary>
    /// Thirteen arrays describe the ability, and nothing here checks that they share a length. A
    /// reader that walks them with one shared index needs the caller to keep them aligned, for
    /// example target[2] pairing with effects[2] and stack[2].
    /// </summary>
    public void AddAbilityConfig(string[] newTarget, string[] newEffects, System.Collections.Generic.Dictionary<string, string>[] newEffectData, System.Collections.Generic.Dictionary<string, string>[] newLevelModifierParam, System.Collections.Generic.Dictionary<string, float>[] newLevelModifier, System.Collections.Generic.Dictionary<string, string>[] newRarityModifierParam, System.Collections.Generic.Dictionary<string, float>[] newRarityModifier, string[] newAddTrigger, string[] newRemoveTrigger, string[] newAffectorVfx, string[] newAffectedVfx, bool[] newStack, string[] newDescription) {
        // The index is read once and used for both CreateComponent and AddComponent. Using two
        // different indexes would take an instance from one slot's pool and store it in another
        // slot.
        var index = ConfigComponentsLookup.AbilityConfig;
        // CreateComponent hands back a free instance from this slot's pool when one exists, so it
        // may still carry an earlier owner's values. That is why every field is assigned below. A
        // field added to the component must also be assigned here and in ReplaceAbilityConfig, or
        // stale data can survive.
        var component = CreateComponent<BrataRen.RaidNation.Ability.AbilityConfigComponent>(index);
        component.target = newTarget;
        component.effects = newEffects;
        component.effectData = newEffectData;
        component.levelModifierParam = newLevelModifierParam;
        component.levelModifier = newLevelModifier;
        component.rarityModifierParam = newRarityModifierParam;
        component.rarityModifier = newRarityModifier;
        component.addTrigger = newAddTrigger;
        component.removeTrigger = newRemoveTrigger;
        component.affectorVfx = newAffectorVfx;
        component.affectedVfx = newAffectedVfx;
        component.stack = newStack;
        component.description = newDescription;
        // AddComponent throws if the entity already has an AbilityConfig. Use ReplaceAbilityConfig
        // to overwrite an existing record.
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills the fields exactly as AddAbilityConfig does but ends with ReplaceComponent. That call
    /// adds the component when the slot is empty. Otherwise it swaps the new instance in and
    /// returns the previous one to the pool.
    /// </summary>
    public void ReplaceAbilityConfig(string[] newTarget, string[] newEffects, System.Collections.Generic.Dictionary<string, string>[] newEffectData, System.Collections.Generic.Dictionary<string, string>[] newLevelModifierParam, System.Collections.Generic.Dictionary<string, float>[] newLevelModifier, System.Collections.Generic.Dictionary<string, string>[] newRarityModifierParam, System.Collections.Generic.Dictionary<string, float>[] newRarityModifier, string[] newAddTrigger, string[] newRemoveTrigger, string[] newAffectorVfx, string[] newAffectedVfx, bool[] newStack, string[] newDescription) {
        var index = ConfigComponentsLookup.AbilityConfig;
        var component = CreateComponent<BrataRen.RaidNation.Ability.AbilityConfigComponent>(index);
        component.target = newTarget;
        component.effects = newEffects;
        component.effectData = newEffectData;
        component.levelModifierParam = newLevelModifierParam;
        component.levelModifier = newLevelModifier;
        component.rarityModifierParam = newRarityModifierParam;
        component.rarityModifier = newRarityModifier;
        component.addTrigger = newAddTrigger;
        component.removeTrigger = newRemoveTrigger;
        component.affectorVfx = newAffectorVfx;
        component.affectedVfx = newAffectedVfx;
        component.stack = newStack;
        component.description = newDescription;
        // The old instance goes back to the pool, so code still holding a reference from an
        // earlier abilityConfig read may later see that object refilled for another entity. Read
        // the getter again after a replace.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent throws when no AbilityConfig is present and pushes the removed instance into
    /// the pool. Guard with hasAbilityConfig when the state is uncertain.
    /// </summary>
    public void RemoveAbilityConfig() {
        RemoveComponent(ConfigComponentsLookup.AbilityConfig);
    }

    /// <summary>
    /// Typed view of the academy level slot. As with every getter here, reading it on an entity
    /// without the component throws in the base class.
    /// </summary>
    public Game.Data.Export.AcademyLevelDataConfigComponent academyLevelDataConfig { get { return (Game.Data.Export.AcademyLevelDataConfigComponent)GetComponent(ConfigComponentsLookup.AcademyLevelDataConfig); } }
    public bool hasAcademyLevelDataConfig { get { return HasComponent(ConfigComponentsLookup.AcademyLevelDataConfig); } }

    /// <summary>
    /// Takes a jagged array with one inner string array per entry. No shape check happens, so inner
    /// arrays may differ in length, and a null inner array is stored without complaint.
    /// </summary>
    public void AddAcademyLevelDataConfig(string[][] newUnitTypes) {
        var index = ConfigComponentsLookup.AcademyLevelDataConfig;
        var component = CreateComponent<Game.Data.Export.AcademyLevelDataConfigComponent>(index);
        // This is the only field of the component, so it is the single value a reused pooled
        // instance must have overwritten.
        component.unitTypes = newUnitTypes;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace fills an empty slot too, so it is the call to use when the caller does not know
    /// whether academy data was set before.
    /// </summary>
    public void ReplaceAcademyLevelDataConfig(string[][] newUnitTypes) {
        var index = ConfigComponentsLookup.AcademyLevelDataConfig;
        var component = CreateComponent<Game.Data.Export.AcademyLevelDataConfigComponent>(index);
        component.unitTypes = newUnitTypes;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in the base class when the academy record is absent, like every Remove method here.
    /// </summary>
    public void RemoveAcademyLevelDataConfig() {
        RemoveComponent(ConfigComponentsLookup.AcademyLevelDataConfig);
    }

    /// <summary>
    /// Arena settings getter; the type is referenced without a namespace prefix, so it resolves
    /// through the using directives at the top of the file.
    /// </summary>
    public ArenaConfigComponent arenaConfig { get { return (ArenaConfigComponent)GetComponent(ConfigComponentsLookup.ArenaConfig); } }
    public bool hasArenaConfig { get { return HasComponent(ConfigComponentsLookup.ArenaConfig); } }

    /// <summary>
    /// Indexes 0 to 15 and 16 to 43 are interleaved across features; keep each index unique on
    /// this entity.
    /// </summary>
    public void AddArenaConfig(int newRequiredTrophies, string newAsset, int newLevel, int newCampSize) {
        // Four scalar settings fill the arena record and are stored without checks; a negative
        // requiredTrophies or a zero campSize passes through unchanged.
        var index = ConfigComponentsLookup.ArenaConfig;
        var component = CreateComponent<ArenaConfigComponent>(index);
        component.requiredTrophies = newRequiredTrophies;
        component.asset = newAsset;
        component.level = newLevel;
        component.campSize = newCampSize;
        // Fails if an arena record is already present; a second arena setting on the same entity
        // needs ReplaceArenaConfig instead.
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this when reloading arena settings onto an entity that may already carry them; it adds
    /// or overwrites in one call.
    /// </summary>
    public void ReplaceArenaConfig(int newRequiredTrophies, string newAsset, int newLevel, int newCampSize) {
        var index = ConfigComponentsLookup.ArenaConfig;
        var component = CreateComponent<ArenaConfigComponent>(index);
        component.requiredTrophies = newRequiredTrophies;
        component.asset = newAsset;
        component.level = newLevel;
        component.campSize = newCampSize;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing frees the arena slot so AddArenaConfig can be called again without throwing.
    /// </summary>
    public void RemoveArenaConfig() {
        RemoveComponent(ConfigComponentsLookup.ArenaConfig);
    }

    /// <summary>
    /// Attack settings getter; the component type is a class from the Data namespace that Entitas
    /// stores like any other component.
    /// </summary>
    public BrataRen.RaidNation.Data.AttackConfig attackConfig { get { return (BrataRen.RaidNation.Data.AttackConfig)GetComponent(ConfigComponentsLookup.AttackConfig); } }
    public bool hasAttackConfig { get { return HasComponent(ConfigComponentsLookup.AttackConfig); } }

    /// <summary>
    /// baseDamage and damageMultiplier are doubles while range and time are floats. A computed
    /// double passed for range or time needs an explicit cast, because C# has no implicit
    /// double-to-float conversion.
    /// </summary>
    public void AddAttackConfig(double newBaseDamage, double newDamageMultiplier, float newRange, float newTime) {
        var index = ConfigComponentsLookup.AttackConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.AttackConfig>(index);
        component.baseDamage = newBaseDamage;
        component.damageMultiplier = newDamageMultiplier;
        component.range = newRange;
        component.time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all four attack values at once; there is no way here to change only one field
    /// without passing the others again.
    /// </summary>
    public void ReplaceAttackConfig(double newBaseDamage, double newDamageMultiplier, float newRange, float newTime) {
        var index = ConfigComponentsLookup.AttackConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.AttackConfig>(index);
        component.baseDamage = newBaseDamage;
        component.damageMultiplier = newDamageMultiplier;
        component.range = newRange;
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Afterwards hasAttackConfig reports false and the attackConfig getter throws until a new
    /// record is added.
    /// </summary>
    public void RemoveAttackConfig() {
        RemoveComponent(ConfigComponentsLookup.AttackConfig);
    }

    /// <summary>
    /// Shared marker instance, used by every ConfigEntity only when the Barrack pool is empty.
    /// Because it is static, any data ever set on it would be seen by all entities holding it.
    /// </summary>
    static readonly BrataRen.RaidNation.BarrackComponent barrackComponent = new BrataRen.RaidNation.BarrackComponent();

    /// <summary>
    /// Exposes the Barrack marker as a boolean instead of Add and Remove methods. Reading it is
    /// only a presence test.
    /// </summary>
    public bool isBarrack {
        get { return HasComponent(ConfigComponentsLookup.Barrack); }
        set {
            // Comparing with the current state turns repeated assignments into no-ops. Without it,
            // setting true twice would hit AddComponent's already-present error, and setting false
            // on an entity without the marker would make RemoveComponent throw.
            if (value != isBarrack) {
                var index = ConfigComponentsLookup.Barrack;
                if (value) {
                    // Removals push instances into this pool, including the shared static one.
                    // Worked case: true on an empty pool stores the static instance; false pushes
                    // it into the pool; true again pops that same object back.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : barrackComponent;

                    // The value check above guarantees the slot is empty here, so AddComponent
                    // cannot fail for a duplicate.
                    AddComponent(index, component);
                } else {
                    // Reached only when the marker is present, so RemoveComponent has something to
                    // remove.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Building settings getter. It throws on an entity that has no building record.
    /// </summary>
    public BrataRen.RaidNation.BuildingConfigComponent buildingConfig { get { return (BrataRen.RaidNation.BuildingConfigComponent)GetComponent(ConfigComponentsLookup.BuildingConfig); } }
    public bool hasBuildingConfig { get { return HasComponent(ConfigComponentsLookup.BuildingConfig); } }

    /// <summary>
    /// Two arrays stored side by side with no length check. A reader pairing prefab[i] with
    /// upgradeCost[i] needs both arrays to have the same length.
    /// </summary>
    public void AddBuildingConfig(string[] newPrefab, int[] newUpgradeCost) {
        var index = ConfigComponentsLookup.BuildingConfig;
        var component = CreateComponent<BrataRen.RaidNation.BuildingConfigComponent>(index);
        component.prefab = newPrefab;
        component.upgradeCost = newUpgradeCost;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both arrays together. Passing a new upgradeCost with the old prefab array keeps the
    /// prefab reference as the caller supplied it.
    /// </summary>
    public void ReplaceBuildingConfig(string[] newPrefab, int[] newUpgradeCost) {
        var index = ConfigComponentsLookup.BuildingConfig;
        var component = CreateComponent<BrataRen.RaidNation.BuildingConfigComponent>(index);
        component.prefab = newPrefab;
        component.upgradeCost = newUpgradeCost;
        ReplaceComponent(index, component);
    }

    public void RemoveBuildingConfig() {
        RemoveComponent(ConfigComponentsLookup.BuildingConfig);
    }

    /// <summary>
    /// Camp data getter, reached through the using directives like the arena type.
    /// </summary>
    public CampDataConfigComponent campDataConfig { get { return (CampDataConfigComponent)GetComponent(ConfigComponentsLookup.CampDataConfig); } }
    public bool hasCampDataConfig { get { return HasComponent(ConfigComponentsLookup.CampDataConfig); } }

    /// <summary>
    /// position is a UnityEngine.Vector3 struct passed by value. Later changes to the caller's
    /// variable therefore do not reach the component. The two arrays are passed as references.
    /// </summary>
    public void AddCampDataConfig(string[] newImage, UnityEngine.Vector3 newPosition, int[] newUpgradeCost) {
        var index = ConfigComponentsLookup.CampDataConfig;
        var component = CreateComponent<CampDataConfigComponent>(index);
        component.image = newImage;
        component.position = newPosition;
        component.upgradeCost = newUpgradeCost;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces image, position and upgradeCost together. Moving a camp still means passing its
    /// image and cost arrays again.
    /// </summary>
    public void ReplaceCampDataConfig(string[] newImage, UnityEngine.Vector3 newPosition, int[] newUpgradeCost) {
        var index = ConfigComponentsLookup.CampDataConfig;
        var component = CreateComponent<CampDataConfigComponent>(index);
        component.image = newImage;
        component.position = newPosition;
        component.upgradeCost = newUpgradeCost;
        ReplaceComponent(index, component);
    }

    public void RemoveCampDataConfig() {
        RemoveComponent(ConfigComponentsLookup.CampDataConfig);
    }

    /// <summary>
    /// Chest chance getter; the record holds one weight.
    /// </summary>
    public BrataRen.RaidNation.ChestChanceComponent chestChance { get { return (BrataRen.RaidNation.ChestChanceComponent)GetComponent(ConfigComponentsLookup.ChestChance); } }
    public bool hasChestChance { get { return HasComponent(ConfigComponentsLookup.ChestChance); } }

    /// <summary>
    /// The weight is stored as given. Zero or negative weights are not rejected here, so any
    /// weighted pick that reads them must cope with such values.
    /// </summary>
    public void AddChestChance(float newWeight) {
        var index = ConfigComponentsLookup.ChestChance;
        var component = CreateComponent<BrataRen.RaidNation.ChestChanceComponent>(index);
        component.weight = newWeight;
        AddComponent(index, component);
    }

    public void ReplaceChestChance(float newWeight) {
        var index = ConfigComponentsLookup.ChestChance;
        var component = CreateComponent<BrataRen.RaidNation.ChestChanceComponent>(index);
        component.weight = newWeight;
        ReplaceComponent(index, component);
    }

    public void RemoveChestChance() {
        RemoveComponent(ConfigComponentsLookup.ChestChance);
    }

    /// <summary>
    /// Chest contents getter for the record filled by the eleven-argument methods below.
    /// </summary>
    public ChestDataConfigComponent chestDataConfig { get { return (ChestDataConfigComponent)GetComponent(ConfigComponentsLookup.ChestDataConfig); } }
    public bool hasChestDataConfig { get { return HasComponent(ConfigComponentsLookup.ChestDataConfig); } }

    /// <summary>
    /// The min and max pairs are stored as given. Nothing here checks that a minimum stays at or
    /// below its maximum, or that minAmountOfUP and maxAmountOfUP have matching lengths.
    /// </summary>
    public void AddChestDataConfig(int newMinAmountOfTypes, int newMaxAmountOfTypes, int newMinAmountOfCoin, int newMaxAmountOfCoin, float[] newMinAmountOfUP, float[] newMaxAmountOfUP, float newUPMultiplier, string newMergeId, string newMergeOutputId, bool newMergeable, string newPrefabPath) {
        var index = ConfigComponentsLookup.ChestDataConfig;
        var component = CreateComponent<ChestDataConfigComponent>(index);
        component.minAmountOfTypes = newMinAmountOfTypes;
        component.maxAmountOfTypes = newMaxAmountOfTypes;
        component.minAmountOfCoin = newMinAmountOfCoin;
        component.maxAmountOfCoin = newMaxAmountOfCoin;
        component.minAmountOfUP = newMinAmountOfUP;
        component.maxAmountOfUP = newMaxAmountOfUP;
        component.UPMultiplier = newUPMultiplier;
        component.mergeId = newMergeId;
        component.mergeOutputId = newMergeOutputId;
        // mergeable sits beside mergeId and mergeOutputId, and nothing here ties them together: a
        // false flag can still carry ids, and a true flag can carry null ids.
        component.mergeable = newMergeable;
        component.prefabPath = newPrefabPath;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same eleven assignments as AddChestDataConfig, kept in the same order. A new chest field
    /// needs a line in both methods.
    /// </summary>
    public void ReplaceChestDataConfig(int newMinAmountOfTypes, int newMaxAmountOfTypes, int newMinAmountOfCoin, int newMaxAmountOfCoin, float[] newMinAmountOfUP, float[] newMaxAmountOfUP, float newUPMultiplier, string newMergeId, string newMergeOutputId, bool newMergeable, string newPrefabPath) {
        var index = ConfigComponentsLookup.ChestDataConfig;
        var component = CreateComponent<ChestDataConfigComponent>(index);
        component.minAmountOfTypes = newMinAmountOfTypes;
        component.maxAmountOfTypes = newMaxAmountOfTypes;
        component.minAmountOfCoin = newMinAmountOfCoin;
        component.maxAmountOfCoin = newMaxAmountOfCoin;
        component.minAmountOfUP = newMinAmountOfUP;
        component.maxAmountOfUP = newMaxAmountOfUP;
        component.UPMultiplier = newUPMultiplier;
        component.mergeId = newMergeId;
        component.mergeOutputId = newMergeOutputId;
        component.mergeable = newMergeable;
        component.prefabPath = newPrefabPath;
        ReplaceComponent(index, component);
    }

    public void RemoveChestDataConfig() {
        RemoveComponent(ConfigComponentsLookup.ChestDataConfig);
    }

    /// <summary>
    /// Reads the Config record, which maps string keys to other ConfigEntity objects.
    /// </summary>
    public ConfigComponent config { get { return (ConfigComponent)GetComponent(ConfigComponentsLookup.Config); } }
    public bool hasConfig { get { return HasComponent(ConfigComponentsLookup.Config); } }

    /// <summary>
    /// Stores the given dictionary of ConfigEntity objects. A null dictionary is accepted by this
    /// method, and so are entries that point back at this same entity.
    /// </summary>
    public void AddConfig(Dictionary<string, ConfigEntity> newEntities) {
        var index = ConfigComponentsLookup.Config;
        var component = CreateComponent<ConfigComponent>(index);
        component.entities = newEntities;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping in a different dictionary goes through ReplaceComponent, so the entity reports a
    /// replacement rather than a remove followed by an add.
    /// </summary>
    public void ReplaceConfig(Dictionary<string, ConfigEntity> newEntities) {
        var index = ConfigComponentsLookup.Config;
        var component = CreateComponent<ConfigComponent>(index);
        component.entities = newEntities;
        ReplaceComponent(index, component);
    }

    public void RemoveConfig() {
        RemoveComponent(ConfigComponentsLookup.Config);
    }

    /// <summary>
    /// Holds the listener list that the single-listener overloads further down grow and shrink.
    /// </summary>
    public ConfigStationaryListenerComponent configStationaryListener { get { return (ConfigStationaryListenerComponent)GetComponent(ConfigComponentsLookup.ConfigStationaryListener); } }
    public bool hasConfigStationaryListener { get { return HasComponent(ConfigComponentsLookup.ConfigStationaryListener); } }

    /// <summary>
    /// Sets the whole list at once and throws if the slot is already filled. When a single
    /// IConfigStationaryListener is passed instead of a List, C# overload resolution picks the
    /// other AddConfigStationaryListener.
    /// </summary>
    public void AddConfigStationaryListener(List<IConfigStationaryListener> newValue) {
        var index = ConfigComponentsLookup.ConfigStationaryListener;
        var component = CreateComponent<ConfigStationaryListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same list instance still runs ReplaceComponent. The single-listener
    /// overloads rely on this, so each change is reported as a component replacement.
    /// </summary>
    public void ReplaceConfigStationaryListener(List<IConfigStationaryListener> newValue) {
        var index = ConfigComponentsLookup.ConfigStationaryListener;
        var component = CreateComponent<ConfigStationaryListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole list in one step, whatever it holds. The overload that takes a listener
    /// removes one entry instead.
    /// </summary>
    public void RemoveConfigStationaryListener() {
        RemoveComponent(ConfigComponentsLookup.ConfigStationaryListener);
    }

    /// <summary>
    /// Appends one listener and creates the list on first use. There is no duplicate check, so
    /// adding the same listener twice stores it twice and it stays until removed twice.
    /// </summary>
    public void AddConfigStationaryListener(IConfigStationaryListener value) {
        // When the slot is filled, the list read from the current component is changed in place
        // before being handed back. A missing slot gets a fresh empty list.
        var list = hasConfigStationaryListener
            ? configStationaryListener.value
            : new List<IConfigStationaryListener>();
        // Worked case: with [A] present, adding B gives [A, B]. On an entity without the slot,
        // adding B gives [B].
        list.Add(value);
        // Uses Replace, not Add, because Replace also fills an empty slot. One call therefore
        // covers both the first listener and later ones.
        ReplaceConfigStationaryListener(list);
    }

    /// <summary>
    /// Removes one listener. By default it drops the whole component once the list is empty; pass
    /// false to keep an empty list in place.
    /// </summary>
    public void RemoveConfigStationaryListener(IConfigStationaryListener value, bool removeComponentWhenEmpty = true) {
        // Reads the component directly, so calling this on an entity with no listener component
        // makes the base GetComponent throw. Check hasConfigStationaryListener first.
        var list = configStationaryListener.value;
        // List.Remove takes out only the first matching entry and leaves the list unchanged when
        // the listener is absent. The component is still replaced or removed afterwards.
        list.Remove(value);
        // Worked case: [A, B] minus A gives [B], which is replaced. Then minus B gives [], count
        // 0, so the component is removed. With removeComponentWhenEmpty false, the empty list is
        // kept through a replace instead.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveConfigStationaryListener();
        } else {
            ReplaceConfigStationaryListener(list);
        }
    }

    /// <summary>
    /// Second listener slot, for IConfigStationaryRemovedListener. It uses its own lookup index, so
    /// it is stored, replaced and removed independently of the stationary listener list.
    /// </summary>
    public ConfigStationaryRemovedListenerComponent configStationaryRemovedListener { get { return (ConfigStationaryRemovedListenerComponent)GetComponent(ConfigComponentsLookup.ConfigStationaryRemovedListener); } }
    public bool hasConfigStationaryRemovedListener { get { return HasComponent(ConfigComponentsLookup.ConfigStationaryRemovedListener); } }

    /// <summary>
    /// Throws if a removed-listener list already exists. Prefer the single-listener overload when
    /// the state is unknown.
    /// </summary>
    public void AddConfigStationaryRemovedListener(List<IConfigStationaryRemovedListener> newValue) {
        var index = ConfigComponentsLookup.ConfigStationaryRemovedListener;
        var component = CreateComponent<ConfigStationaryRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConfigStationaryRemovedListener(List<IConfigStationaryRemovedListener> newValue) {
        var index = ConfigComponentsLookup.ConfigStationaryRemovedListener;
        var component = CreateComponent<ConfigStationaryRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConfigStationaryRemovedListener() {
        RemoveComponent(ConfigComponentsLookup.ConfigStationaryRemovedListener);
    }

    /// <summary>
    /// Same grow-or-create pattern as the stationary listener overload. The list is taken from the
    /// existing component when present and replaced afterwards, so the first call also creates the
    /// slot.
    /// </summary>
    public void AddConfigStationaryRemovedListener(IConfigStationaryRemovedListener value) {
        var list = hasConfigStationaryRemovedListener
            ? configStationaryRemovedListener.value
            : new List<IConfigStationaryRemovedListener>();
        // No duplicate check: registering one listener twice makes it appear twice in the list.
        list.Add(value);
        ReplaceConfigStationaryRemovedListener(list);
    }

    /// <summary>
    /// Throws in the base getter if the slot is absent. Removing a listener that is not in the list
    /// still replaces the component.
    /// </summary>
    public void RemoveConfigStationaryRemovedListener(IConfigStationaryRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = configStationaryRemovedListener.value;
        list.Remove(value);
        // With the default argument, the last removal drops the component, so
        // hasConfigStationaryRemovedListener turns false. Passing false keeps an empty list
        // stored.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveConfigStationaryRemovedListener();
        } else {
            ReplaceConfigStationaryRemovedListener(list);
        }
    }

    /// <summary>
    /// Cost getter; the record holds a single int.
    /// </summary>
    public CostComponent cost { get { return (CostComponent)GetComponent(ConfigComponentsLookup.Cost); } }
    public bool hasCost { get { return HasComponent(ConfigComponentsLookup.Cost); } }

    /// <summary>
    /// Zero and negative costs are stored as given; no range check happens here.
    /// </summary>
    public void AddCost(int newValue) {
        var index = ConfigComponentsLookup.Cost;
        var component = CreateComponent<CostComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCost(int newValue) {
        var index = ConfigComponentsLookup.Cost;
        var component = CreateComponent<CostComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCost() {
        RemoveComponent(ConfigComponentsLookup.Cost);
    }

    /// <summary>
    /// Gold drop settings getter, holding one amount.
    /// </summary>
    public BrataRen.RaidNation.Battle.DropGoldConfig dropGoldConfig { get { return (BrataRen.RaidNation.Battle.DropGoldConfig)GetComponent(ConfigComponentsLookup.DropGoldConfig); } }
    public bool hasDropGoldConfig { get { return HasComponent(ConfigComponentsLookup.DropGoldConfig); } }

    /// <summary>
    /// The amount is stored unchecked, so a negative value passes through to whatever reads
    /// dropGoldConfig.
    /// </summary>
    public void AddDropGoldConfig(int newAmount) {
        var index = ConfigComponentsLookup.DropGoldConfig;
        var component = CreateComponent<BrataRen.RaidNation.Battle.DropGoldConfig>(index);
        component.amount = newAmount;
        AddComponent(index, component);
    }

    public void ReplaceDropGoldConfig(int newAmount) {
        var index = ConfigComponentsLookup.DropGoldConfig;
        var component = CreateComponent<BrataRen.RaidNation.Battle.DropGoldConfig>(index);
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveDropGoldConfig() {
        RemoveComponent(ConfigComponentsLookup.DropGoldConfig);
    }

    /// <summary>
    /// Elixir reward getter with a win amount and a lose amount.
    /// </summary>
    public Game.Data.Export.ElixirRewardConfig elixirRewardConfig { get { return (Game.Data.Export.ElixirRewardConfig)GetComponent(ConfigComponentsLookup.ElixirRewardConfig); } }
    public bool hasElixirRewardConfig { get { return HasComponent(ConfigComponentsLookup.ElixirRewardConfig); } }

    /// <summary>
    /// Both amounts are stored as given. There is no rule here that win must exceed lose.
    /// </summary>
    public void AddElixirRewardConfig(int newWin, int newLose) {
        var index = ConfigComponentsLookup.ElixirRewardConfig;
        var component = CreateComponent<Game.Data.Export.ElixirRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        AddComponent(index, component);
    }

    public void ReplaceElixirRewardConfig(int newWin, int newLose) {
        var index = ConfigComponentsLookup.ElixirRewardConfig;
        var component = CreateComponent<Game.Data.Export.ElixirRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        ReplaceComponent(index, component);
    }

    public void RemoveElixirRewardConfig() {
        RemoveComponent(ConfigComponentsLookup.ElixirRewardConfig);
    }

    /// <summary>
    /// Enemy data getter. The component's fields are capitalised (SpawnWeights, MergeLevel), unlike
    /// most records in this class.
    /// </summary>
    public EnemyDataComponent enemyData { get { return (EnemyDataComponent)GetComponent(ConfigComponentsLookup.EnemyData); } }
    public bool hasEnemyData { get { return HasComponent(ConfigComponentsLookup.EnemyData); } }

    /// <summary>
    /// Stores the SpawnWeights value together with the merge level, with no check on either.
    /// </summary>
    public void AddEnemyData(SpawnWeights newSpawnWeights, int newMergeLevel) {
        var index = ConfigComponentsLookup.EnemyData;
        var component = CreateComponent<EnemyDataComponent>(index);
        component.SpawnWeights = newSpawnWeights;
        component.MergeLevel = newMergeLevel;
        AddComponent(index, component);
    }

    public void ReplaceEnemyData(SpawnWeights newSpawnWeights, int newMergeLevel) {
        var index = ConfigComponentsLookup.EnemyData;
        var component = CreateComponent<EnemyDataComponent>(index);
        component.SpawnWeights = newSpawnWeights;
        component.MergeLevel = newMergeLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyData() {
        RemoveComponent(ConfigComponentsLookup.EnemyData);
    }

    /// <summary>
    /// Enemy spawn settings getter.
    /// </summary>
    public EnemySpawnCfgComponent enemySpawnCfg { get { return (EnemySpawnCfgComponent)GetComponent(ConfigComponentsLookup.EnemySpawnCfg); } }
    public bool hasEnemySpawnCfg { get { return HasComponent(ConfigComponentsLookup.EnemySpawnCfg); } }

    /// <summary>
    /// level, inherent and weight are arrays beside two scalars. Nothing checks that the three
    /// arrays match in length, so a reader indexing them together needs them aligned.
    /// </summary>
    public void AddEnemySpawnCfg(float newPowerPercentage, int[] newLevel, float[] newInherent, float[] newWeight, float newPercentAdd) {
        var index = ConfigComponentsLookup.EnemySpawnCfg;
        var component = CreateComponent<EnemySpawnCfgComponent>(index);
        component.powerPercentage = newPowerPercentage;
        component.level = newLevel;
        component.inherent = newInherent;
        component.weight = newWeight;
        component.percentAdd = newPercentAdd;
        AddComponent(index, component);
    }

    public void ReplaceEnemySpawnCfg(float newPowerPercentage, int[] newLevel, float[] newInherent, float[] newWeight, float newPercentAdd) {
        var index = ConfigComponentsLookup.EnemySpawnCfg;
        var component = CreateComponent<EnemySpawnCfgComponent>(index);
        component.powerPercentage = newPowerPercentage;
        component.level = newLevel;
        component.inherent = newInherent;
        component.weight = newWeight;
        component.percentAdd = newPercentAdd;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemySpawnCfg() {
        RemoveComponent(ConfigComponentsLookup.EnemySpawnCfg);
    }

    /// <summary>
    /// Factory settings getter.
    /// </summary>
    public BrataRen.RaidNation.FactoryConfig factoryConfig { get { return (BrataRen.RaidNation.FactoryConfig)GetComponent(ConfigComponentsLookup.FactoryConfig); } }
    public bool hasFactoryConfig { get { return HasComponent(ConfigComponentsLookup.FactoryConfig); } }

    /// <summary>
    /// Four arrays stored side by side with no length check. A reader taking resourceId[i] with
    /// amount[i], interval[i] and capacity[i] needs all four to be the same length.
    /// </summary>
    public void AddFactoryConfig(string[] newResourceId, int[] newAmount, float[] newInterval, int[] newCapacity) {
        var index = ConfigComponentsLookup.FactoryConfig;
        var component = CreateComponent<BrataRen.RaidNation.FactoryConfig>(index);
        component.resourceId = newResourceId;
        component.amount = newAmount;
        component.interval = newInterval;
        component.capacity = newCapacity;
        AddComponent(index, component);
    }

    public void ReplaceFactoryConfig(string[] newResourceId, int[] newAmount, float[] newInterval, int[] newCapacity) {
        var index = ConfigComponentsLookup.FactoryConfig;
        var component = CreateComponent<BrataRen.RaidNation.FactoryConfig>(index);
        component.resourceId = newResourceId;
        component.amount = newAmount;
        component.interval = newInterval;
        component.capacity = newCapacity;
        ReplaceComponent(index, component);
    }

    public void RemoveFactoryConfig() {
        RemoveComponent(ConfigComponentsLookup.FactoryConfig);
    }

    /// <summary>
    /// Shared Farm marker instance, used only when the Farm pool is empty. Since it is static, any
    /// state on it would be visible to every entity holding it.
    /// </summary>
    static readonly BrataRen.RaidNation.FarmComponent farmComponent = new BrataRen.RaidNation.FarmComponent();

    /// <summary>
    /// Boolean wrapper over the Farm marker. It works like isBarrack, with its own slot and shared
    /// instance.
    /// </summary>
    public bool isFarm {
        get { return HasComponent(ConfigComponentsLookup.Farm); }
        set {
            // The early comparison keeps repeated true or false assignments from reaching
            // AddComponent or RemoveComponent, which would throw on a duplicate or a missing
            // marker.
            if (value != isFarm) {
                var index = ConfigComponentsLookup.Farm;
                if (value) {
                    // The pool may hold the shared static instance after an earlier removal, so
                    // popping can return the same object used when the pool was empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : farmComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Farm tile cost getter, holding one int array.
    /// </summary>
    public BrataRen.RaidNation.FarmTileCostConfigComponent farmTileCostConfig { get { return (BrataRen.RaidNation.FarmTileCostConfigComponent)GetComponent(ConfigComponentsLookup.FarmTileCostConfig); } }
    public bool hasFarmTileCostConfig { get { return HasComponent(ConfigComponentsLookup.FarmTileCostConfig); } }

    /// <summary>
    /// The array is stored as given. Empty or null arrays are not rejected, so readers indexing
    /// values must check its length.
    /// </summary>
    public void AddFarmTileCostConfig(int[] newValues) {
        var index = ConfigComponentsLookup.FarmTileCostConfig;
        var component = CreateComponent<BrataRen.RaidNation.FarmTileCostConfigComponent>(index);
        component.values = newValues;
        AddComponent(index, component);
    }

    public void ReplaceFarmTileCostConfig(int[] newValues) {
        var index = ConfigComponentsLookup.FarmTileCostConfig;
        var component = CreateComponent<BrataRen.RaidNation.FarmTileCostConfigComponent>(index);
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveFarmTileCostConfig() {
        RemoveComponent(ConfigComponentsLookup.FarmTileCostConfig);
    }

    /// <summary>
    /// Gold reward getter with one amount on victory and one on loss.
    /// </summary>
    public GoldRewardConfigComponent goldRewardConfig { get { return (GoldRewardConfigComponent)GetComponent(ConfigComponentsLookup.GoldRewardConfig); } }
    public bool hasGoldRewardConfig { get { return HasComponent(ConfigComponentsLookup.GoldRewardConfig); } }

    /// <summary>
    /// Both amounts are stored unchecked. Zero and negative values pass through.
    /// </summary>
    public void AddGoldRewardConfig(int newOnVictory, int newOnLoss) {
        var index = ConfigComponentsLookup.GoldRewardConfig;
        var component = CreateComponent<GoldRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        AddComponent(index, component);
    }

    public void ReplaceGoldRewardConfig(int newOnVictory, int newOnLoss) {
        var index = ConfigComponentsLookup.GoldRewardConfig;
        var component = CreateComponent<GoldRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        ReplaceComponent(index, component);
    }

    public void RemoveGoldRewardConfig() {
        RemoveComponent(ConfigComponentsLookup.GoldRewardConfig);
    }

    /// <summary>
    /// Health settings getter.
    /// </summary>
    public BrataRen.RaidNation.Data.HealthConfig healthConfig { get { return (BrataRen.RaidNation.Data.HealthConfig)GetComponent(ConfigComponentsLookup.HealthConfig); } }
    public bool hasHealthConfig { get { return HasComponent(ConfigComponentsLookup.HealthConfig); } }

    /// <summary>
    /// Base value and multiplier are stored as floats without checks, so a zero multiplier is
    /// accepted here.
    /// </summary>
    public void AddHealthConfig(float newBaseValue, float newMultiplier) {
        var index = ConfigComponentsLookup.HealthConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.HealthConfig>(index);
        component.baseValue = newBaseValue;
        component.multiplier = newMultiplier;
        AddComponent(index, component);
    }

    public void ReplaceHealthConfig(float newBaseValue, float newMultiplier) {
        var index = ConfigComponentsLookup.HealthConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.HealthConfig>(index);
        component.baseValue = newBaseValue;
        component.multiplier = newMultiplier;
        ReplaceComponent(index, component);
    }

    public void RemoveHealthConfig() {
        RemoveComponent(ConfigComponentsLookup.HealthConfig);
    }

    /// <summary>
    /// Shared Hero marker instance, used only when the Hero pool has no free instance. Any state
    /// set on it would be shared by every entity holding it.
    /// </summary>
    static readonly HeroComponent heroComponent = new HeroComponent();

    /// <summary>
    /// Boolean wrapper over the Hero marker, following the same pattern as the other marker
    /// properties.
    /// </summary>
    public bool isHero {
        get { return HasComponent(ConfigComponentsLookup.Hero); }
        set {
            // Skips the work when the requested state matches the current one, which keeps
            // AddComponent and RemoveComponent from throwing.
            if (value != isHero) {
                var index = ConfigComponentsLookup.Hero;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : heroComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Hero currency reward getter with win and lose amounts.
    /// </summary>
    public Game.Data.Export.HeroCurrencyRewardConfigComponent heroCurrencyRewardConfig { get { return (Game.Data.Export.HeroCurrencyRewardConfigComponent)GetComponent(ConfigComponentsLookup.HeroCurrencyRewardConfig); } }
    public bool hasHeroCurrencyRewardConfig { get { return HasComponent(ConfigComponentsLookup.HeroCurrencyRewardConfig); } }

    /// <summary>
    /// Amounts are stored as given, with no check on sign or order.
    /// </summary>
    public void AddHeroCurrencyRewardConfig(int newWin, int newLose) {
        var index = ConfigComponentsLookup.HeroCurrencyRewardConfig;
        var component = CreateComponent<Game.Data.Export.HeroCurrencyRewardConfigComponent>(index);
        component.win = newWin;
        component.lose = newLose;
        AddComponent(index, component);
    }

    public void ReplaceHeroCurrencyRewardConfig(int newWin, int newLose) {
        var index = ConfigComponentsLookup.HeroCurrencyRewardConfig;
        var component = CreateComponent<Game.Data.Export.HeroCurrencyRewardConfigComponent>(index);
        component.win = newWin;
        component.lose = newLose;
        ReplaceComponent(index, component);
    }

    public void RemoveHeroCurrencyRewardConfig() {
        RemoveComponent(ConfigComponentsLookup.HeroCurrencyRewardConfig);
    }

    /// <summary>
    /// Id getter. Reading it on an entity without an id throws in the base class.
    /// </summary>
    public IdComponent id { get { return (IdComponent)GetComponent(ConfigComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(ConfigComponentsLookup.Id); } }

    /// <summary>
    /// The id is a single string. Nothing here keeps it unique across entities or rejects null or
    /// empty values.
    /// </summary>
    public void AddId(string newValue) {
        var index = ConfigComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing the id goes through ReplaceComponent, so the entity reports a replacement rather
    /// than a remove followed by an add.
    /// </summary>
    public void ReplaceId(string newValue) {
        var index = ConfigComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(ConfigComponentsLookup.Id);
    }

    /// <summary>
    /// Info getter with name, description and image strings.
    /// </summary>
    public BrataRen.RaidNation.Data.InfoComponent info { get { return (BrataRen.RaidNation.Data.InfoComponent)GetComponent(ConfigComponentsLookup.Info); } }
    public bool hasInfo { get { return HasComponent(ConfigComponentsLookup.Info); } }

    /// <summary>
    /// All three strings are stored as given; null or empty values are accepted.
    /// </summary>
    public void AddInfo(string newName, string newDescription, string newImage) {
        var index = ConfigComponentsLookup.Info;
        var component = CreateComponent<BrataRen.RaidNation.Data.InfoComponent>(index);
        component.name = newName;
        component.description = newDescription;
        component.image = newImage;
        AddComponent(index, component);
    }

    public void ReplaceInfo(string newName, string newDescription, string newImage) {
        var index = ConfigComponentsLookup.Info;
        var component = CreateComponent<BrataRen.RaidNation.Data.InfoComponent>(index);
        component.name = newName;
        component.description = newDescription;
        component.image = newImage;
        ReplaceComponent(index, component);
    }

    public void RemoveInfo() {
        RemoveComponent(ConfigComponentsLookup.Info);
    }

    /// <summary>
    /// Item settings getter from the item feature namespace.
    /// </summary>
    public BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent itemConfig { get { return (BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent)GetComponent(ConfigComponentsLookup.ItemConfig); } }
    public bool hasItemConfig { get { return HasComponent(ConfigComponentsLookup.ItemConfig); } }

    /// <summary>
    /// xpAddition, upgradePoint and goldValue are arrays beside four scalars. Nothing checks that
    /// the array lengths agree with maxLevel or with each other.
    /// </summary>
    public void AddItemConfig(string newAbilityId, float[] newXpAddition, int[] newUpgradePoint, int newMaxLevel, int newRarity, int newWeight, int[] newGoldValue) {
        var index = ConfigComponentsLookup.ItemConfig;
        var component = CreateComponent<BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent>(index);
        component.abilityId = newAbilityId;
        component.xpAddition = newXpAddition;
        component.upgradePoint = newUpgradePoint;
        component.maxLevel = newMaxLevel;
        component.rarity = newRarity;
        component.weight = newWeight;
        component.goldValue = newGoldValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all seven item fields together. Changing only the rarity still means passing the
    /// arrays again.
    /// </summary>
    public void ReplaceItemConfig(string newAbilityId, float[] newXpAddition, int[] newUpgradePoint, int newMaxLevel, int newRarity, int newWeight, int[] newGoldValue) {
        var index = ConfigComponentsLookup.ItemConfig;
        var component = CreateComponent<BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent>(index);
        component.abilityId = newAbilityId;
        component.xpAddition = newXpAddition;
        component.upgradePoint = newUpgradePoint;
        component.maxLevel = newMaxLevel;
        component.rarity = newRarity;
        component.weight = newWeight;
        component.goldValue = newGoldValue;
        ReplaceComponent(index, component);
    }

    public void RemoveItemConfig() {
        RemoveComponent(ConfigComponentsLookup.ItemConfig);
    }

    /// <summary>
    /// Item reward getter with min and max counts for each outcome.
    /// </summary>
    public Game.Data.Export.ItemRewardConfig itemRewardConfig { get { return (Game.Data.Export.ItemRewardConfig)GetComponent(ConfigComponentsLookup.ItemRewardConfig); } }
    public bool hasItemRewardConfig { get { return HasComponent(ConfigComponentsLookup.ItemRewardConfig); } }

    /// <summary>
    /// Bounds are stored as given. Nothing checks that winMin stays at or below winMax, or that
    /// loseMin stays at or below loseMax.
    /// </summary>
    public void AddItemRewardConfig(int newWinMin, int newWinMax, int newLoseMin, int newLoseMax) {
        var index = ConfigComponentsLookup.ItemRewardConfig;
        var component = CreateComponent<Game.Data.Export.ItemRewardConfig>(index);
        component.winMin = newWinMin;
        component.winMax = newWinMax;
        component.loseMin = newLoseMin;
        component.loseMax = newLoseMax;
        AddComponent(index, component);
    }

    public void ReplaceItemRewardConfig(int newWinMin, int newWinMax, int newLoseMin, int newLoseMax) {
        var index = ConfigComponentsLookup.ItemRewardConfig;
        var component = CreateComponent<Game.Data.Export.ItemRewardConfig>(index);
        component.winMin = newWinMin;
        component.winMax = newWinMax;
        component.loseMin = newLoseMin;
        component.loseMax = newLoseMax;
        ReplaceComponent(index, component);
    }

    public void RemoveItemRewardConfig() {
        RemoveComponent(ConfigComponentsLookup.ItemRewardConfig);
    }

    /// <summary>
    /// Level data getter holding ten arrays.
    /// </summary>
    public LevelDataConfigComponent levelDataConfig { get { return (LevelDataConfigComponent)GetComponent(ConfigComponentsLookup.LevelDataConfig); } }
    public bool hasLevelDataConfig { get { return HasComponent(ConfigComponentsLookup.LevelDataConfig); } }

    /// <summary>
    /// Ten arrays with no length check. The gold bounds are long while the rest are int, so only
    /// those two can hold values above int.MaxValue (2,147,483,647).
    /// </summary>
    public void AddLevelDataConfig(int[] newLevel, int[] newXpToPass, int[] newXpOnWin, int[] newXpOnLoss, long[] newMaxGoldRewarded, long[] newMinGoldRewarded, int[] newMaxTokensRewarded, int[] newMinTokensRewarded, int[] newMaxMeatsRewarded, int[] newMinMeatsRewarded) {
        var index = ConfigComponentsLookup.LevelDataConfig;
        var component = CreateComponent<LevelDataConfigComponent>(index);
        component.level = newLevel;
        component.xpToPass = newXpToPass;
        component.xpOnWin = newXpOnWin;
        component.xpOnLoss = newXpOnLoss;
        component.maxGoldRewarded = newMaxGoldRewarded;
        component.minGoldRewarded = newMinGoldRewarded;
        component.maxTokensRewarded = newMaxTokensRewarded;
        component.minTokensRewarded = newMinTokensRewarded;
        component.maxMeatsRewarded = newMaxMeatsRewarded;
        component.minMeatsRewarded = newMinMeatsRewarded;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all ten arrays together. A reader pairing level[i] with the reward arrays at the
    /// same index needs every array supplied here to line up.
    /// </summary>
    public void ReplaceLevelDataConfig(int[] newLevel, int[] newXpToPass, int[] newXpOnWin, int[] newXpOnLoss, long[] newMaxGoldRewarded, long[] newMinGoldRewarded, int[] newMaxTokensRewarded, int[] newMinTokensRewarded, int[] newMaxMeatsRewarded, int[] newMinMeatsRewarded) {
        var index = ConfigComponentsLookup.LevelDataConfig;
        var component = CreateComponent<LevelDataConfigComponent>(index);
        component.level = newLevel;
        component.xpToPass = newXpToPass;
        component.xpOnWin = newXpOnWin;
        component.xpOnLoss = newXpOnLoss;
        component.maxGoldRewarded = newMaxGoldRewarded;
        component.minGoldRewarded = newMinGoldRewarded;
        component.maxTokensRewarded = newMaxTokensRewarded;
        component.minTokensRewarded = newMinTokensRewarded;
        component.maxMeatsRewarded = newMaxMeatsRewarded;
        component.minMeatsRewarded = newMinMeatsRewarded;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelDataConfig() {
        RemoveComponent(ConfigComponentsLookup.LevelDataConfig);
    }

    /// <summary>
    /// Move settings getter holding a speed.
    /// </summary>
    public BrataRen.RaidNation.Data.MoveConfig moveConfig { get { return (BrataRen.RaidNation.Data.MoveConfig)GetComponent(ConfigComponentsLookup.MoveConfig); } }
    public bool hasMoveConfig { get { return HasComponent(ConfigComponentsLookup.MoveConfig); } }

    /// <summary>
    /// Speed is a float stored unchecked, so zero or negative speeds are accepted.
    /// </summary>
    public void AddMoveConfig(float newSpeed) {
        var index = ConfigComponentsLookup.MoveConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.MoveConfig>(index);
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceMoveConfig(float newSpeed) {
        var index = ConfigComponentsLookup.MoveConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.MoveConfig>(index);
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveConfig() {
        RemoveComponent(ConfigComponentsLookup.MoveConfig);
    }

    /// <summary>
    /// Physics settings getter holding a mass.
    /// </summary>
    public BrataRen.RaidNation.Data.PhysicConfig physicConfig { get { return (BrataRen.RaidNation.Data.PhysicConfig)GetComponent(ConfigComponentsLookup.PhysicConfig); } }
    public bool hasPhysicConfig { get { return HasComponent(ConfigComponentsLookup.PhysicConfig); } }

    /// <summary>
    /// Mass is stored as given, and no check rejects zero or negative mass here.
    /// </summary>
    public void AddPhysicConfig(float newMass) {
        var index = ConfigComponentsLookup.PhysicConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.PhysicConfig>(index);
        component.mass = newMass;
        AddComponent(index, component);
    }

    public void ReplacePhysicConfig(float newMass) {
        var index = ConfigComponentsLookup.PhysicConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.PhysicConfig>(index);
        component.mass = newMass;
        ReplaceComponent(index, component);
    }

    public void RemovePhysicConfig() {
        RemoveComponent(ConfigComponentsLookup.PhysicConfig);
    }

    /// <summary>
    /// Prefab getter holding one name string.
    /// </summary>
    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(ConfigComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(ConfigComponentsLookup.Prefab); } }

    /// <summary>
    /// The name is stored as given; an empty or null name is not rejected.
    /// </summary>
    public void AddPrefab(string newName) {
        var index = ConfigComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        AddComponent(index, component);
    }

    public void ReplacePrefab(string newName) {
        var index = ConfigComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        ReplaceComponent(index, component);
    }

    public void RemovePrefab() {
        RemoveComponent(ConfigComponentsLookup.Prefab);
    }

    /// <summary>
    /// Profile image getter holding an array of image strings.
    /// </summary>
    public Game.Data.Export.ProfileImageDataConfigComponent profileImageDataConfig { get { return (Game.Data.Export.ProfileImageDataConfigComponent)GetComponent(ConfigComponentsLookup.ProfileImageDataConfig); } }
    public bool hasProfileImageDataConfig { get { return HasComponent(ConfigComponentsLookup.ProfileImageDataConfig); } }

    /// <summary>
    /// The images array is stored without a length or null check.
    /// </summary>
    public void AddProfileImageDataConfig(string[] newImages) {
        var index = ConfigComponentsLookup.ProfileImageDataConfig;
        var component = CreateComponent<Game.Data.Export.ProfileImageDataConfigComponent>(index);
        component.images = newImages;
        AddComponent(index, component);
    }

    public void ReplaceProfileImageDataConfig(string[] newImages) {
        var index = ConfigComponentsLookup.ProfileImageDataConfig;
        var component = CreateComponent<Game.Data.Export.ProfileImageDataConfigComponent>(index);
        component.images = newImages;
        ReplaceComponent(index, component);
    }

    public void RemoveProfileImageDataConfig() {
        RemoveComponent(ConfigComponentsLookup.ProfileImageDataConfig);
    }

    /// <summary>
    /// Quest settings getter.
    /// </summary>
    public Game.Data.Export.QuestConfigComponent questConfig { get { return (Game.Data.Export.QuestConfigComponent)GetComponent(ConfigComponentsLookup.QuestConfig); } }
    public bool hasQuestConfig { get { return HasComponent(ConfigComponentsLookup.QuestConfig); } }

    /// <summary>
    /// Eight quest fields are stored as given. Nothing here checks that orderInChain is unique
    /// within a chain or that goalAmount and collectAmount are positive.
    /// </summary>
    public void AddQuestConfig(string newName, string newDescription, string newQuestType, int newGoalAmount, string newCollectType, int newCollectAmount, string newChain, int newOrderInChain) {
        var index = ConfigComponentsLookup.QuestConfig;
        var component = CreateComponent<Game.Data.Export.QuestConfigComponent>(index);
        component.name = newName;
        component.description = newDescription;
        component.questType = newQuestType;
        component.goalAmount = newGoalAmount;
        component.collectType = newCollectType;
        component.collectAmount = newCollectAmount;
        component.chain = newChain;
        component.orderInChain = newOrderInChain;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces every quest field together, in the same order as AddQuestConfig. A new quest field
    /// needs a line in both methods.
    /// </summary>
    public void ReplaceQuestConfig(string newName, string newDescription, string newQuestType, int newGoalAmount, string newCollectType, int newCollectAmount, string newChain, int newOrderInChain) {
        var index = ConfigComponentsLookup.QuestConfig;
        var component = CreateComponent<Game.Data.Export.QuestConfigComponent>(index);
        component.name = newName;
        component.description = newDescription;
        component.questType = newQuestType;
        component.goalAmount = newGoalAmount;
        component.collectType = newCollectType;
        component.collectAmount = newCollectAmount;
        component.chain = newChain;
        component.orderInChain = newOrderInChain;
        ReplaceComponent(index, component);
    }

    public void RemoveQuestConfig() {
        RemoveComponent(ConfigComponentsLookup.QuestConfig);
    }

    /// <summary>
    /// Ranged attack getter.
    /// </summary>
    public BrataRen.RaidNation.Battle.RangedAttackConfig rangedAttackConfig { get { return (BrataRen.RaidNation.Battle.RangedAttackConfig)GetComponent(ConfigComponentsLookup.RangedAttackConfig); } }
    public bool hasRangedAttackConfig { get { return HasComponent(ConfigComponentsLookup.RangedAttackConfig); } }

    /// <summary>
    /// projectileType is a plain int, so any number is accepted. heightMultiplier is a float and
    /// projectilePrefab a string, both stored unchecked.
    /// </summary>
    public void AddRangedAttackConfig(string newProjectilePrefab, float newHeightMultiplier, int newProjectileType) {
        var index = ConfigComponentsLookup.RangedAttackConfig;
        var component = CreateComponent<BrataRen.RaidNation.Battle.RangedAttackConfig>(index);
        component.projectilePrefab = newProjectilePrefab;
        component.heightMultiplier = newHeightMultiplier;
        component.projectileType = newProjectileType;
        AddComponent(index, component);
    }

    public void ReplaceRangedAttackConfig(string newProjectilePrefab, float newHeightMultiplier, int newProjectileType) {
        var index = ConfigComponentsLookup.RangedAttackConfig;
        var component = CreateComponent<BrataRen.RaidNation.Battle.RangedAttackConfig>(index);
        component.projectilePrefab = newProjectilePrefab;
        component.heightMultiplier = newHeightMultiplier;
        component.projectileType = newProjectileType;
        ReplaceComponent(index, component);
    }

    public void RemoveRangedAttackConfig() {
        RemoveComponent(ConfigComponentsLookup.RangedAttackConfig);
    }

    /// <summary>
    /// Shared Stationary marker instance, used only when the Stationary pool is empty. It is
    /// static, so any state on it would be shared by all entities holding it.
    /// </summary>
    static readonly BrataRen.RaidNation.Battle.StationaryComponent stationaryComponent = new BrataRen.RaidNation.Battle.StationaryComponent();

    /// <summary>
    /// Boolean wrapper over the Stationary marker, following the same pattern as isBarrack and
    /// isFarm.
    /// </summary>
    public bool isStationary {
        get { return HasComponent(ConfigComponentsLookup.Stationary); }
        set {
            // The comparison keeps a repeated assignment from adding a second marker or removing
            // one that is not there, both of which throw in the base class.
            if (value != isStationary) {
                var index = ConfigComponentsLookup.Stationary;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : stationaryComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Summon cost getter holding one int array.
    /// </summary>
    public BrataRen.RaidNation.SummonCostConfigComponent summonCostConfig { get { return (BrataRen.RaidNation.SummonCostConfigComponent)GetComponent(ConfigComponentsLookup.SummonCostConfig); } }
    public bool hasSummonCostConfig { get { return HasComponent(ConfigComponentsLookup.SummonCostConfig); } }

    /// <summary>
    /// Stored as given; empty or null arrays are not rejected.
    /// </summary>
    public void AddSummonCostConfig(int[] newValues) {
        var index = ConfigComponentsLookup.SummonCostConfig;
        var component = CreateComponent<BrataRen.RaidNation.SummonCostConfigComponent>(index);
        component.values = newValues;
        AddComponent(index, component);
    }

    public void ReplaceSummonCostConfig(int[] newValues) {
        var index = ConfigComponentsLookup.SummonCostConfig;
        var component = CreateComponent<BrataRen.RaidNation.SummonCostConfigComponent>(index);
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveSummonCostConfig() {
        RemoveComponent(ConfigComponentsLookup.SummonCostConfig);
    }

    /// <summary>
    /// Shared Summoner marker instance, taken only when the Summoner pool has no free instance.
    /// </summary>
    static readonly BrataRen.RaidNation.SummonerComponent summonerComponent = new BrataRen.RaidNation.SummonerComponent();

    /// <summary>
    /// Boolean wrapper over the Summoner marker, with its own slot and shared instance.
    /// </summary>
    public bool isSummoner {
        get { return HasComponent(ConfigComponentsLookup.Summoner); }
        set {
            // Skips work when the requested state matches the current one, so setting true twice
            // or false on an entity without the marker does not throw.
            if (value != isSummoner) {
                var index = ConfigComponentsLookup.Summoner;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : summonerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Token reward getter with one TokenData per outcome.
    /// </summary>
    public TokenRewardConfigComponent tokenRewardConfig { get { return (TokenRewardConfigComponent)GetComponent(ConfigComponentsLookup.TokenRewardConfig); } }
    public bool hasTokenRewardConfig { get { return HasComponent(ConfigComponentsLookup.TokenRewardConfig); } }

    /// <summary>
    /// Both TokenData values are stored as given, with no check on their contents.
    /// </summary>
    public void AddTokenRewardConfig(TokenData newOnVictory, TokenData newOnLoss) {
        var index = ConfigComponentsLookup.TokenRewardConfig;
        var component = CreateComponent<TokenRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        AddComponent(index, component);
    }

    public void ReplaceTokenRewardConfig(TokenData newOnVictory, TokenData newOnLoss) {
        var index = ConfigComponentsLookup.TokenRewardConfig;
        var component = CreateComponent<TokenRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        ReplaceComponent(index, component);
    }

    public void RemoveTokenRewardConfig() {
        RemoveComponent(ConfigComponentsLookup.TokenRewardConfig);
    }

    /// <summary>
    /// Treasure settings getter.
    /// </summary>
    public BrataRen.RaidNation.TreasureConfigComponent treasureConfig { get { return (BrataRen.RaidNation.TreasureConfigComponent)GetComponent(ConfigComponentsLookup.TreasureConfig); } }
    public bool hasTreasureConfig { get { return HasComponent(ConfigComponentsLookup.TreasureConfig); } }

    /// <summary>
    /// The win and lose bounds, cooldown and gold reward are stored unchecked. sizeByLevel is an
    /// array whose length is not compared with anything here.
    /// </summary>
    public void AddTreasureConfig(int newGoldReward, int newWinMin, int newWinMax, int newLoseMin, int newLoseMax, int newCooldown, int[] newSizeByLevel) {
        var index = ConfigComponentsLookup.TreasureConfig;
        var component = CreateComponent<BrataRen.RaidNation.TreasureConfigComponent>(index);
        component.goldReward = newGoldReward;
        component.winMin = newWinMin;
        component.winMax = newWinMax;
        component.loseMin = newLoseMin;
        component.loseMax = newLoseMax;
        component.cooldown = newCooldown;
        component.sizeByLevel = newSizeByLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all seven treasure fields together. Adjusting just the cooldown still requires
    /// every other value.
    /// </summary>
    public void ReplaceTreasureConfig(int newGoldReward, int newWinMin, int newWinMax, int newLoseMin, int newLoseMax, int newCooldown, int[] newSizeByLevel) {
        var index = ConfigComponentsLookup.TreasureConfig;
        var component = CreateComponent<BrataRen.RaidNation.TreasureConfigComponent>(index);
        component.goldReward = newGoldReward;
        component.winMin = newWinMin;
        component.winMax = newWinMax;
        component.loseMin = newLoseMin;
        component.loseMax = newLoseMax;
        component.cooldown = newCooldown;
        component.sizeByLevel = newSizeByLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveTreasureConfig() {
        RemoveComponent(ConfigComponentsLookup.TreasureConfig);
    }

    /// <summary>
    /// Trophy reward getter with win and lose amounts.
    /// </summary>
    public TrophyRewardConfig trophyRewardConfig { get { return (TrophyRewardConfig)GetComponent(ConfigComponentsLookup.TrophyRewardConfig); } }
    public bool hasTrophyRewardConfig { get { return HasComponent(ConfigComponentsLookup.TrophyRewardConfig); } }

    /// <summary>
    /// Amounts are stored as given. A loss value may be positive or negative, since nothing here
    /// constrains its sign.
    /// </summary>
    public void AddTrophyRewardConfig(int newWin, int newLose) {
        var index = ConfigComponentsLookup.TrophyRewardConfig;
        var component = CreateComponent<TrophyRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        AddComponent(index, component);
    }

    public void ReplaceTrophyRewardConfig(int newWin, int newLose) {
        var index = ConfigComponentsLookup.TrophyRewardConfig;
        var component = CreateComponent<TrophyRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        ReplaceComponent(index, component);
    }

    public void RemoveTrophyRewardConfig() {
        RemoveComponent(ConfigComponentsLookup.TrophyRewardConfig);
    }

    /// <summary>
    /// Unit settings getter holding an abilities array and a count.
    /// </summary>
    public BrataRen.RaidNation.Data.UnitConfigComponent unitConfig { get { return (BrataRen.RaidNation.Data.UnitConfigComponent)GetComponent(ConfigComponentsLookup.UnitConfig); } }
    public bool hasUnitConfig { get { return HasComponent(ConfigComponentsLookup.UnitConfig); } }

    /// <summary>
    /// Nothing checks that count agrees with the abilities array length, or that the array is
    /// non-null.
    /// </summary>
    public void AddUnitConfig(string[] newAbilities, int newCount) {
        var index = ConfigComponentsLookup.UnitConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitConfigComponent>(index);
        component.abilities = newAbilities;
        component.count = newCount;
        AddComponent(index, component);
    }

    public void ReplaceUnitConfig(string[] newAbilities, int newCount) {
        var index = ConfigComponentsLookup.UnitConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitConfigComponent>(index);
        component.abilities = newAbilities;
        component.count = newCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitConfig() {
        RemoveComponent(ConfigComponentsLookup.UnitConfig);
    }

    /// <summary>
    /// Unit visual effect getter holding two strings.
    /// </summary>
    public BrataRen.RaidNation.Data.UnitVfxConfig unitVfxConfig { get { return (BrataRen.RaidNation.Data.UnitVfxConfig)GetComponent(ConfigComponentsLookup.UnitVfxConfig); } }
    public bool hasUnitVfxConfig { get { return HasComponent(ConfigComponentsLookup.UnitVfxConfig); } }

    /// <summary>
    /// death and attack strings are stored as given; empty values are not rejected.
    /// </summary>
    public void AddUnitVfxConfig(string newDeath, string newAttack) {
        var index = ConfigComponentsLookup.UnitVfxConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitVfxConfig>(index);
        component.death = newDeath;
        component.attack = newAttack;
        AddComponent(index, component);
    }

    public void ReplaceUnitVfxConfig(string newDeath, string newAttack) {
        var index = ConfigComponentsLookup.UnitVfxConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitVfxConfig>(index);
        component.death = newDeath;
        component.attack = newAttack;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitVfxConfig() {
        RemoveComponent(ConfigComponentsLookup.UnitVfxConfig);
    }

    /// <summary>
    /// Upgrade settings getter holding cost, experience and unlock data.
    /// </summary>
    public BrataRen.RaidNation.Data.UpgradeConfig upgradeConfig { get { return (BrataRen.RaidNation.Data.UpgradeConfig)GetComponent(ConfigComponentsLookup.UpgradeConfig); } }
    public bool hasUpgradeConfig { get { return HasComponent(ConfigComponentsLookup.UpgradeConfig); } }

    /// <summary>
    /// Seven ints and two arrays are stored unchecked. The elixirLevels and equipmentUnlockLevel
    /// arrays are not compared in length with anything.
    /// </summary>
    public void AddUpgradeConfig(int newBaseMeatCost, int newMeatCostMultiplier, int newMeatCostExp, int newElixirCostBase, int newElixirCostMultiplier, int[] newElixirLevels, int newBaseXpGain, int newXpGainMultiplier, int[] newEquipmentUnlockLevel) {
        var index = ConfigComponentsLookup.UpgradeConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.UpgradeConfig>(index);
        component.baseMeatCost = newBaseMeatCost;
        component.meatCostMultiplier = newMeatCostMultiplier;
        component.meatCostExp = newMeatCostExp;
        component.elixirCostBase = newElixirCostBase;
        component.elixirCostMultiplier = newElixirCostMultiplier;
        component.elixirLevels = newElixirLevels;
        component.baseXpGain = newBaseXpGain;
        component.xpGainMultiplier = newXpGainMultiplier;
        component.equipmentUnlockLevel = newEquipmentUnlockLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all nine upgrade fields together, in the same order as AddUpgradeConfig. A new
    /// upgrade field needs an assignment in both methods, because pooled instances keep old values.
    /// </summary>
    public void ReplaceUpgradeConfig(int newBaseMeatCost, int newMeatCostMultiplier, int newMeatCostExp, int newElixirCostBase, int newElixirCostMultiplier, int[] newElixirLevels, int newBaseXpGain, int newXpGainMultiplier, int[] newEquipmentUnlockLevel) {
        var index = ConfigComponentsLookup.UpgradeConfig;
        var component = CreateComponent<BrataRen.RaidNation.Data.UpgradeConfig>(index);
        component.baseMeatCost = newBaseMeatCost;
        component.meatCostMultiplier = newMeatCostMultiplier;
        component.meatCostExp = newMeatCostExp;
        component.elixirCostBase = newElixirCostBase;
        component.elixirCostMultiplier = newElixirCostMultiplier;
        component.elixirLevels = newElixirLevels;
        component.baseXpGain = newBaseXpGain;
        component.xpGainMultiplier = newXpGainMultiplier;
        component.equipmentUnlockLevel = newEquipmentUnlockLevel;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Like every Remove here, this throws when the record is missing and returns the instance to
    /// the slot's pool for a later CreateComponent.
    /// </summary>
    public void RemoveUpgradeConfig() {
        RemoveComponent(ConfigComponentsLookup.UpgradeConfig);
    }
}
