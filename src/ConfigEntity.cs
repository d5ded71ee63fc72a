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
/// accessor for one setting must use the same number as its Add, Replace and Remove methods.
/// </summary>
public sealed class ConfigEntity : Entitas.Entity, IBarrackEntity, IFarmEntity, IHeroEntity, IIdEntity, IPrefabEntity, IStationaryEntity, ISummonerEntity {

    /// <summary>
    /// Reading a setting that is not present fails, so check the matching has flag first.
    /// </summary>
    public BrataRen.RaidNation.Ability.AbilityConfigComponent abilityConfig { get { return (BrataRen.RaidNation.Ability.AbilityConfigComponent)GetComponent(16); } }
    public bool hasAbilityConfig { get { return HasComponent(16); } }

    /// <summary>
    /// All thirteen arrays are stored by reference, not copied, so the caller must not change them
    /// after handing them over. Adding when the setting is already present fails; use
    /// ReplaceAbilityConfig instead.
    /// </summary>
    public void AddAbilityConfig(string[] newTarget, string[] newEffects, System.Collections.Generic.Dictionary<string, string>[] newEffectData, System.Collections.Generic.Dictionary<string, string>[] newLevelModifierParam, System.Collections.Generic.Dictionary<string, float>[] newLevelModifier, System.Collections.Generic.Dictionary<string, string>[] newRarityModifierParam, System.Collections.Generic.Dictionary<string, float>[] newRarityModifier, string[] newAddTrigger, string[] newRemoveTrigger, string[] newAffectorVfx, string[] newAffectedVfx, bool[] newStack, string[] newDescription) {
        var index = 16;
        // The component comes from the entity's pool when one is free, so every field is assigned
        // here and no value from an earlier use is left behind.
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
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike Add, this works whether or not the setting is already present, and it raises a
    /// replace event for listeners.
    /// </summary>
    public void ReplaceAbilityConfig(string[] newTarget, string[] newEffects, System.Collections.Generic.Dictionary<string, string>[] newEffectData, System.Collections.Generic.Dictionary<string, string>[] newLevelModifierParam, System.Collections.Generic.Dictionary<string, float>[] newLevelModifier, System.Collections.Generic.Dictionary<string, string>[] newRarityModifierParam, System.Collections.Generic.Dictionary<string, float>[] newRarityModifier, string[] newAddTrigger, string[] newRemoveTrigger, string[] newAffectorVfx, string[] newAffectedVfx, bool[] newStack, string[] newDescription) {
        var index = 16;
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
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing a setting that is not present fails; check hasAbilityConfig first when unsure.
    /// </summary>
    public void RemoveAbilityConfig() {
        RemoveComponent(16);
    }

    public Game.Data.Export.AcademyLevelDataConfigComponent academyLevelDataConfig { get { return (Game.Data.Export.AcademyLevelDataConfigComponent)GetComponent(9); } }
    public bool hasAcademyLevelDataConfig { get { return HasComponent(9); } }

    /// <summary>
    /// The jagged array is kept by reference, including its inner arrays.
    /// </summary>
    public void AddAcademyLevelDataConfig(string[][] newUnitTypes) {
        var index = 9;
        var component = CreateComponent<Game.Data.Export.AcademyLevelDataConfigComponent>(index);
        component.unitTypes = newUnitTypes;
        AddComponent(index, component);
    }

    public void ReplaceAcademyLevelDataConfig(string[][] newUnitTypes) {
        var index = 9;
        var component = CreateComponent<Game.Data.Export.AcademyLevelDataConfigComponent>(index);
        component.unitTypes = newUnitTypes;
        ReplaceComponent(index, component);
    }

    public void RemoveAcademyLevelDataConfig() {
        RemoveComponent(9);
    }

    public ArenaConfigComponent arenaConfig { get { return (ArenaConfigComponent)GetComponent(0); } }
    public bool hasArenaConfig { get { return HasComponent(0); } }

    /// <summary>
    /// Indexes 0 to 15 and 16 to 43 are interleaved across features; keep each number unique on
    /// this entity.
    /// </summary>
    public void AddArenaConfig(int newRequiredTrophies, string newAsset, int newLevel, int newCampSize) {
        var index = 0;
        var component = CreateComponent<ArenaConfigComponent>(index);
        component.requiredTrophies = newRequiredTrophies;
        component.asset = newAsset;
        component.level = newLevel;
        component.campSize = newCampSize;
        AddComponent(index, component);
    }

    public void ReplaceArenaConfig(int newRequiredTrophies, string newAsset, int newLevel, int newCampSize) {
        var index = 0;
        var component = CreateComponent<ArenaConfigComponent>(index);
        component.requiredTrophies = newRequiredTrophies;
        component.asset = newAsset;
        component.level = newLevel;
        component.campSize = newCampSize;
        ReplaceComponent(index, component);
    }

    public void RemoveArenaConfig() {
        RemoveComponent(0);
    }

    public BrataRen.RaidNation.Data.AttackConfig attackConfig { get { return (BrataRen.RaidNation.Data.AttackConfig)GetComponent(23); } }
    public bool hasAttackConfig { get { return HasComponent(23); } }

    public void AddAttackConfig(double newBaseDamage, double newDamageMultiplier, float newRange, float newTime) {
        var index = 23;
        var component = CreateComponent<BrataRen.RaidNation.Data.AttackConfig>(index);
        component.baseDamage = newBaseDamage;
        component.damageMultiplier = newDamageMultiplier;
        component.range = newRange;
        component.time = newTime;
        AddComponent(index, component);
    }

    public void ReplaceAttackConfig(double newBaseDamage, double newDamageMultiplier, float newRange, float newTime) {
        var index = 23;
        var component = CreateComponent<BrataRen.RaidNation.Data.AttackConfig>(index);
        component.baseDamage = newBaseDamage;
        component.damageMultiplier = newDamageMultiplier;
        component.range = newRange;
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackConfig() {
        RemoveComponent(23);
    }

    /// <summary>
    /// One shared instance is used whenever the pool is empty. Flag components carry no data, so
    /// sharing it between entities is harmless.
    /// </summary>
    static readonly BrataRen.RaidNation.BarrackComponent barrackComponent = new BrataRen.RaidNation.BarrackComponent();

    /// <summary>
    /// The presence of the component is the flag itself. Setting the current value again does
    /// nothing and raises no event.
    /// </summary>
    public bool isBarrack {
        get { return HasComponent(17); }
        set {
            if (value != isBarrack) {
                var index = 17;
                if (value) {
                    // Pooled instances are reused before the shared one to match how the other
                    // components are recycled.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : barrackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public BrataRen.RaidNation.BuildingConfigComponent buildingConfig { get { return (BrataRen.RaidNation.BuildingConfigComponent)GetComponent(21); } }
    public bool hasBuildingConfig { get { return HasComponent(21); } }

    /// <summary>
    /// Both arrays are stored as passed; nothing checks that prefab and upgradeCost have the same
    /// length.
    /// </summary>
    public void AddBuildingConfig(string[] newPrefab, int[] newUpgradeCost) {
        var index = 21;
        var component = CreateComponent<BrataRen.RaidNation.BuildingConfigComponent>(index);
        component.prefab = newPrefab;
        component.upgradeCost = newUpgradeCost;
        AddComponent(index, component);
    }

    public void ReplaceBuildingConfig(string[] newPrefab, int[] newUpgradeCost) {
        var index = 21;
        var component = CreateComponent<BrataRen.RaidNation.BuildingConfigComponent>(index);
        component.prefab = newPrefab;
        component.upgradeCost = newUpgradeCost;
        ReplaceComponent(index, component);
    }

    public void RemoveBuildingConfig() {
        RemoveComponent(21);
    }

    public CampDataConfigComponent campDataConfig { get { return (CampDataConfigComponent)GetComponent(1); } }
    public bool hasCampDataConfig { get { return HasComponent(1); } }

    /// <summary>
    /// Vector3 is a struct and is copied, but the two arrays are shared with the caller.
    /// </summary>
    public void AddCampDataConfig(string[] newImage, UnityEngine.Vector3 newPosition, int[] newUpgradeCost) {
        var index = 1;
        var component = CreateComponent<CampDataConfigComponent>(index);
        component.image = newImage;
        component.position = newPosition;
        component.upgradeCost = newUpgradeCost;
        AddComponent(index, component);
    }

    public void ReplaceCampDataConfig(string[] newImage, UnityEngine.Vector3 newPosition, int[] newUpgradeCost) {
        var index = 1;
        var component = CreateComponent<CampDataConfigComponent>(index);
        component.image = newImage;
        component.position = newPosition;
        component.upgradeCost = newUpgradeCost;
        ReplaceComponent(index, component);
    }

    public void RemoveCampDataConfig() {
        RemoveComponent(1);
    }

    public BrataRen.RaidNation.ChestChanceComponent chestChance { get { return (BrataRen.RaidNation.ChestChanceComponent)GetComponent(22); } }
    public bool hasChestChance { get { return HasComponent(22); } }

    public void AddChestChance(float newWeight) {
        var index = 22;
        var component = CreateComponent<BrataRen.RaidNation.ChestChanceComponent>(index);
        component.weight = newWeight;
        AddComponent(index, component);
    }

    public void ReplaceChestChance(float newWeight) {
        var index = 22;
        var component = CreateComponent<BrataRen.RaidNation.ChestChanceComponent>(index);
        component.weight = newWeight;
        ReplaceComponent(index, component);
    }

    public void RemoveChestChance() {
        RemoveComponent(22);
    }

    public ChestDataConfigComponent chestDataConfig { get { return (ChestDataConfigComponent)GetComponent(2); } }
    public bool hasChestDataConfig { get { return HasComponent(2); } }

    /// <summary>
    /// The min and max pairs are stored unchecked, so a min above its max reaches the reader as is.
    /// </summary>
    public void AddChestDataConfig(int newMinAmountOfTypes, int newMaxAmountOfTypes, int newMinAmountOfCoin, int newMaxAmountOfCoin, float[] newMinAmountOfUP, float[] newMaxAmountOfUP, float newUPMultiplier, string newMergeId, string newMergeOutputId, bool newMergeable, string newPrefabPath) {
        var index = 2;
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
        AddComponent(index, component);
    }

    public void ReplaceChestDataConfig(int newMinAmountOfTypes, int newMaxAmountOfTypes, int newMinAmountOfCoin, int newMaxAmountOfCoin, float[] newMinAmountOfUP, float[] newMaxAmountOfUP, float newUPMultiplier, string newMergeId, string newMergeOutputId, bool newMergeable, string newPrefabPath) {
        var index = 2;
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
        RemoveComponent(2);
    }

    public ConfigComponent config { get { return (ConfigComponent)GetComponent(3); } }
    public bool hasConfig { get { return HasComponent(3); } }

    /// <summary>
    /// The dictionary is shared, not copied; entries added to it later are visible through this
    /// component.
    /// </summary>
    public void AddConfig(Dictionary<string, ConfigEntity> newEntities) {
        var index = 3;
        var component = CreateComponent<ConfigComponent>(index);
        component.entities = newEntities;
        AddComponent(index, component);
    }

    public void ReplaceConfig(Dictionary<string, ConfigEntity> newEntities) {
        var index = 3;
        var component = CreateComponent<ConfigComponent>(index);
        component.entities = newEntities;
        ReplaceComponent(index, component);
    }

    public void RemoveConfig() {
        RemoveComponent(3);
    }

    public ConfigStationaryListenerComponent configStationaryListener { get { return (ConfigStationaryListenerComponent)GetComponent(4); } }
    public bool hasConfigStationaryListener { get { return HasComponent(4); } }

    /// <summary>
    /// The list instance itself becomes the registry; later single-listener calls change this same
    /// list.
    /// </summary>
    public void AddConfigStationaryListener(List<IConfigStationaryListener> newValue) {
        var index = 4;
        var component = CreateComponent<ConfigStationaryListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConfigStationaryListener(List<IConfigStationaryListener> newValue) {
        var index = 4;
        var component = CreateComponent<ConfigStationaryListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConfigStationaryListener() {
        RemoveComponent(4);
    }

    /// <summary>
    /// Appends to the existing list when there is one, then replaces the component so a replace
    /// event is raised. The same listener can be added twice and will then be stored twice.
    /// </summary>
    public void AddConfigStationaryListener(IConfigStationaryListener value) {
        // A new list is created only on first registration.
        var list = hasConfigStationaryListener
            ? configStationaryListener.value
            : new List<IConfigStationaryListener>();
        list.Add(value);
        // Replace rather than Add, because Add would fail once the component exists.
        ReplaceConfigStationaryListener(list);
    }

    /// <summary>
    /// Requires the listener component to be present; reading it when absent fails. Removing a
    /// listener that is not in the list changes nothing but still raises a replace event.
    /// </summary>
    public void RemoveConfigStationaryListener(IConfigStationaryListener value, bool removeComponentWhenEmpty = true) {
        var list = configStationaryListener.value;
        // List.Remove drops only the first match, so a listener added twice stays registered once.
        list.Remove(value);
        // With removeComponentWhenEmpty false, an empty list is kept, so
        // hasConfigStationaryListener stays true with no listeners.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveConfigStationaryListener();
        } else {
            ReplaceConfigStationaryListener(list);
        }
    }

    public ConfigStationaryRemovedListenerComponent configStationaryRemovedListener { get { return (ConfigStationaryRemovedListenerComponent)GetComponent(5); } }
    public bool hasConfigStationaryRemovedListener { get { return HasComponent(5); } }

    public void AddConfigStationaryRemovedListener(List<IConfigStationaryRemovedListener> newValue) {
        var index = 5;
        var component = CreateComponent<ConfigStationaryRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConfigStationaryRemovedListener(List<IConfigStationaryRemovedListener> newValue) {
        var index = 5;
        var component = CreateComponent<ConfigStationaryRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConfigStationaryRemovedListener() {
        RemoveComponent(5);
    }

    /// <summary>
    /// Same pattern as the stationary listeners: the existing list is mutated, then replaced to
    /// notify.
    /// </summary>
    public void AddConfigStationaryRemovedListener(IConfigStationaryRemovedListener value) {
        var list = hasConfigStationaryRemovedListener
            ? configStationaryRemovedListener.value
            : new List<IConfigStationaryRemovedListener>();
        list.Add(value);
        ReplaceConfigStationaryRemovedListener(list);
    }

    /// <summary>
    /// Requires the component to be present. Only the first matching listener is removed, and with
    /// the default flag an emptied list also removes the component.
    /// </summary>
    public void RemoveConfigStationaryRemovedListener(IConfigStationaryRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = configStationaryRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveConfigStationaryRemovedListener();
        } else {
            ReplaceConfigStationaryRemovedListener(list);
        }
    }

    public CostComponent cost { get { return (CostComponent)GetComponent(6); } }
    public bool hasCost { get { return HasComponent(6); } }

    public void AddCost(int newValue) {
        var index = 6;
        var component = CreateComponent<CostComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCost(int newValue) {
        var index = 6;
        var component = CreateComponent<CostComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCost() {
        RemoveComponent(6);
    }

    public BrataRen.RaidNation.Battle.DropGoldConfig dropGoldConfig { get { return (BrataRen.RaidNation.Battle.DropGoldConfig)GetComponent(18); } }
    public bool hasDropGoldConfig { get { return HasComponent(18); } }

    public void AddDropGoldConfig(int newAmount) {
        var index = 18;
        var component = CreateComponent<BrataRen.RaidNation.Battle.DropGoldConfig>(index);
        component.amount = newAmount;
        AddComponent(index, component);
    }

    public void ReplaceDropGoldConfig(int newAmount) {
        var index = 18;
        var component = CreateComponent<BrataRen.RaidNation.Battle.DropGoldConfig>(index);
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveDropGoldConfig() {
        RemoveComponent(18);
    }

    public Game.Data.Export.ElixirRewardConfig elixirRewardConfig { get { return (Game.Data.Export.ElixirRewardConfig)GetComponent(10); } }
    public bool hasElixirRewardConfig { get { return HasComponent(10); } }

    public void AddElixirRewardConfig(int newWin, int newLose) {
        var index = 10;
        var component = CreateComponent<Game.Data.Export.ElixirRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        AddComponent(index, component);
    }

    public void ReplaceElixirRewardConfig(int newWin, int newLose) {
        var index = 10;
        var component = CreateComponent<Game.Data.Export.ElixirRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        ReplaceComponent(index, component);
    }

    public void RemoveElixirRewardConfig() {
        RemoveComponent(10);
    }

    public EnemyDataComponent enemyData { get { return (EnemyDataComponent)GetComponent(7); } }
    public bool hasEnemyData { get { return HasComponent(7); } }

    public void AddEnemyData(SpawnWeights newSpawnWeights, int newMergeLevel) {
        var index = 7;
        var component = CreateComponent<EnemyDataComponent>(index);
        component.SpawnWeights = newSpawnWeights;
        component.MergeLevel = newMergeLevel;
        AddComponent(index, component);
    }

    public void ReplaceEnemyData(SpawnWeights newSpawnWeights, int newMergeLevel) {
        var index = 7;
        var component = CreateComponent<EnemyDataComponent>(index);
        component.SpawnWeights = newSpawnWeights;
        component.MergeLevel = newMergeLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyData() {
        RemoveComponent(7);
    }

    public EnemySpawnCfgComponent enemySpawnCfg { get { return (EnemySpawnCfgComponent)GetComponent(8); } }
    public bool hasEnemySpawnCfg { get { return HasComponent(8); } }

    /// <summary>
    /// level, inherent and weight are separate arrays stored as passed; nothing here checks that
    /// their lengths agree.
    /// </summary>
    public void AddEnemySpawnCfg(float newPowerPercentage, int[] newLevel, float[] newInherent, float[] newWeight, float newPercentAdd) {
        var index = 8;
        var component = CreateComponent<EnemySpawnCfgComponent>(index);
        component.powerPercentage = newPowerPercentage;
        component.level = newLevel;
        component.inherent = newInherent;
        component.weight = newWeight;
        component.percentAdd = newPercentAdd;
        AddComponent(index, component);
    }

    public void ReplaceEnemySpawnCfg(float newPowerPercentage, int[] newLevel, float[] newInherent, float[] newWeight, float newPercentAdd) {
        var index = 8;
        var component = CreateComponent<EnemySpawnCfgComponent>(index);
        component.powerPercentage = newPowerPercentage;
        component.level = newLevel;
        component.inherent = newInherent;
        component.weight = newWeight;
        component.percentAdd = newPercentAdd;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemySpawnCfg() {
        RemoveComponent(8);
    }

    public BrataRen.RaidNation.FactoryConfig factoryConfig { get { return (BrataRen.RaidNation.FactoryConfig)GetComponent(31); } }
    public bool hasFactoryConfig { get { return HasComponent(31); } }

    /// <summary>
    /// Four parallel arrays are stored unchecked; readers that index them together need equal
    /// lengths.
    /// </summary>
    public void AddFactoryConfig(string[] newResourceId, int[] newAmount, float[] newInterval, int[] newCapacity) {
        var index = 31;
        var component = CreateComponent<BrataRen.RaidNation.FactoryConfig>(index);
        component.resourceId = newResourceId;
        component.amount = newAmount;
        component.interval = newInterval;
        component.capacity = newCapacity;
        AddComponent(index, component);
    }

    public void ReplaceFactoryConfig(string[] newResourceId, int[] newAmount, float[] newInterval, int[] newCapacity) {
        var index = 31;
        var component = CreateComponent<BrataRen.RaidNation.FactoryConfig>(index);
        component.resourceId = newResourceId;
        component.amount = newAmount;
        component.interval = newInterval;
        component.capacity = newCapacity;
        ReplaceComponent(index, component);
    }

    public void RemoveFactoryConfig() {
        RemoveComponent(31);
    }

    /// <summary>
    /// Shared fallback instance for the farm flag, used only when the pool is empty.
    /// </summary>
    static readonly BrataRen.RaidNation.FarmComponent farmComponent = new BrataRen.RaidNation.FarmComponent();

    /// <summary>
    /// Toggling to the current value is a no-op, so no add or remove event fires.
    /// </summary>
    public bool isFarm {
        get { return HasComponent(32); }
        set {
            if (value != isFarm) {
                var index = 32;
                if (value) {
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

    public BrataRen.RaidNation.FarmTileCostConfigComponent farmTileCostConfig { get { return (BrataRen.RaidNation.FarmTileCostConfigComponent)GetComponent(33); } }
    public bool hasFarmTileCostConfig { get { return HasComponent(33); } }

    public void AddFarmTileCostConfig(int[] newValues) {
        var index = 33;
        var component = CreateComponent<BrataRen.RaidNation.FarmTileCostConfigComponent>(index);
        component.values = newValues;
        AddComponent(index, component);
    }

    public void ReplaceFarmTileCostConfig(int[] newValues) {
        var index = 33;
        var component = CreateComponent<BrataRen.RaidNation.FarmTileCostConfigComponent>(index);
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveFarmTileCostConfig() {
        RemoveComponent(33);
    }

    public GoldRewardConfigComponent goldRewardConfig { get { return (GoldRewardConfigComponent)GetComponent(15); } }
    public bool hasGoldRewardConfig { get { return HasComponent(15); } }

    public void AddGoldRewardConfig(int newOnVictory, int newOnLoss) {
        var index = 15;
        var component = CreateComponent<GoldRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        AddComponent(index, component);
    }

    public void ReplaceGoldRewardConfig(int newOnVictory, int newOnLoss) {
        var index = 15;
        var component = CreateComponent<GoldRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        ReplaceComponent(index, component);
    }

    public void RemoveGoldRewardConfig() {
        RemoveComponent(15);
    }

    public BrataRen.RaidNation.Data.HealthConfig healthConfig { get { return (BrataRen.RaidNation.Data.HealthConfig)GetComponent(24); } }
    public bool hasHealthConfig { get { return HasComponent(24); } }

    public void AddHealthConfig(float newBaseValue, float newMultiplier) {
        var index = 24;
        var component = CreateComponent<BrataRen.RaidNation.Data.HealthConfig>(index);
        component.baseValue = newBaseValue;
        component.multiplier = newMultiplier;
        AddComponent(index, component);
    }

    public void ReplaceHealthConfig(float newBaseValue, float newMultiplier) {
        var index = 24;
        var component = CreateComponent<BrataRen.RaidNation.Data.HealthConfig>(index);
        component.baseValue = newBaseValue;
        component.multiplier = newMultiplier;
        ReplaceComponent(index, component);
    }

    public void RemoveHealthConfig() {
        RemoveComponent(24);
    }

    /// <summary>
    /// Shared fallback instance for the hero flag.
    /// </summary>
    static readonly HeroComponent heroComponent = new HeroComponent();

    /// <summary>
    /// Entity-level hero flag, stored at index 38.
    /// </summary>
    public bool isHero {
        get { return HasComponent(38); }
        set {
            if (value != isHero) {
                var index = 38;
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

    public Game.Data.Export.HeroCurrencyRewardConfigComponent heroCurrencyRewardConfig { get { return (Game.Data.Export.HeroCurrencyRewardConfigComponent)GetComponent(11); } }
    public bool hasHeroCurrencyRewardConfig { get { return HasComponent(11); } }

    public void AddHeroCurrencyRewardConfig(int newWin, int newLose) {
        var index = 11;
        var component = CreateComponent<Game.Data.Export.HeroCurrencyRewardConfigComponent>(index);
        component.win = newWin;
        component.lose = newLose;
        AddComponent(index, component);
    }

    public void ReplaceHeroCurrencyRewardConfig(int newWin, int newLose) {
        var index = 11;
        var component = CreateComponent<Game.Data.Export.HeroCurrencyRewardConfigComponent>(index);
        component.win = newWin;
        component.lose = newLose;
        ReplaceComponent(index, component);
    }

    public void RemoveHeroCurrencyRewardConfig() {
        RemoveComponent(11);
    }

    /// <summary>
    /// Reading id when it is absent fails; check hasId first.
    /// </summary>
    public IdComponent id { get { return (IdComponent)GetComponent(39); } }
    public bool hasId { get { return HasComponent(39); } }

    /// <summary>
    /// Adding a second id fails; ReplaceId changes an existing one.
    /// </summary>
    public void AddId(string newValue) {
        var index = 39;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceId(string newValue) {
        var index = 39;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(39);
    }

    public BrataRen.RaidNation.Data.InfoComponent info { get { return (BrataRen.RaidNation.Data.InfoComponent)GetComponent(25); } }
    public bool hasInfo { get { return HasComponent(25); } }

    public void AddInfo(string newName, string newDescription, string newImage) {
        var index = 25;
        var component = CreateComponent<BrataRen.RaidNation.Data.InfoComponent>(index);
        component.name = newName;
        component.description = newDescription;
        component.image = newImage;
        AddComponent(index, component);
    }

    public void ReplaceInfo(string newName, string newDescription, string newImage) {
        var index = 25;
        var component = CreateComponent<BrataRen.RaidNation.Data.InfoComponent>(index);
        component.name = newName;
        component.description = newDescription;
        component.image = newImage;
        ReplaceComponent(index, component);
    }

    public void RemoveInfo() {
        RemoveComponent(25);
    }

    public BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent itemConfig { get { return (BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent)GetComponent(34); } }
    public bool hasItemConfig { get { return HasComponent(34); } }

    /// <summary>
    /// The three arrays are stored by reference; maxLevel is not checked against their lengths.
    /// </summary>
    public void AddItemConfig(string newAbilityId, float[] newXpAddition, int[] newUpgradePoint, int newMaxLevel, int newRarity, int newWeight, int[] newGoldValue) {
        var index = 34;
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

    public void ReplaceItemConfig(string newAbilityId, float[] newXpAddition, int[] newUpgradePoint, int newMaxLevel, int newRarity, int newWeight, int[] newGoldValue) {
        var index = 34;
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
        RemoveComponent(34);
    }

    public Game.Data.Export.ItemRewardConfig itemRewardConfig { get { return (Game.Data.Export.ItemRewardConfig)GetComponent(12); } }
    public bool hasItemRewardConfig { get { return HasComponent(12); } }

    public void AddItemRewardConfig(int newWinMin, int newWinMax, int newLoseMin, int newLoseMax) {
        var index = 12;
        var component = CreateComponent<Game.Data.Export.ItemRewardConfig>(index);
        component.winMin = newWinMin;
        component.winMax = newWinMax;
        component.loseMin = newLoseMin;
        component.loseMax = newLoseMax;
        AddComponent(index, component);
    }

    public void ReplaceItemRewardConfig(int newWinMin, int newWinMax, int newLoseMin, int newLoseMax) {
        var index = 12;
        var component = CreateComponent<Game.Data.Export.ItemRewardConfig>(index);
        component.winMin = newWinMin;
        component.winMax = newWinMax;
        component.loseMin = newLoseMin;
        component.loseMax = newLoseMax;
        ReplaceComponent(index, component);
    }

    public void RemoveItemRewardConfig() {
        RemoveComponent(12);
    }

    public LevelDataConfigComponent levelDataConfig { get { return (LevelDataConfigComponent)GetComponent(40); } }
    public bool hasLevelDataConfig { get { return HasComponent(40); } }

    /// <summary>
    /// Ten parallel per-level arrays, with gold as long and the rest as int. Lengths are not
    /// checked against each other here.
    /// </summary>
    public void AddLevelDataConfig(int[] newLevel, int[] newXpToPass, int[] newXpOnWin, int[] newXpOnLoss, long[] newMaxGoldRewarded, long[] newMinGoldRewarded, int[] newMaxTokensRewarded, int[] newMinTokensRewarded, int[] newMaxMeatsRewarded, int[] newMinMeatsRewarded) {
        var index = 40;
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

    public void ReplaceLevelDataConfig(int[] newLevel, int[] newXpToPass, int[] newXpOnWin, int[] newXpOnLoss, long[] newMaxGoldRewarded, long[] newMinGoldRewarded, int[] newMaxTokensRewarded, int[] newMinTokensRewarded, int[] newMaxMeatsRewarded, int[] newMinMeatsRewarded) {
        var index = 40;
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
        RemoveComponent(40);
    }

    public BrataRen.RaidNation.Data.MoveConfig moveConfig { get { return (BrataRen.RaidNation.Data.MoveConfig)GetComponent(26); } }
    public bool hasMoveConfig { get { return HasComponent(26); } }

    public void AddMoveConfig(float newSpeed) {
        var index = 26;
        var component = CreateComponent<BrataRen.RaidNation.Data.MoveConfig>(index);
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceMoveConfig(float newSpeed) {
        var index = 26;
        var component = CreateComponent<BrataRen.RaidNation.Data.MoveConfig>(index);
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveConfig() {
        RemoveComponent(26);
    }

    public BrataRen.RaidNation.Data.PhysicConfig physicConfig { get { return (BrataRen.RaidNation.Data.PhysicConfig)GetComponent(27); } }
    public bool hasPhysicConfig { get { return HasComponent(27); } }

    public void AddPhysicConfig(float newMass) {
        var index = 27;
        var component = CreateComponent<BrataRen.RaidNation.Data.PhysicConfig>(index);
        component.mass = newMass;
        AddComponent(index, component);
    }

    public void ReplacePhysicConfig(float newMass) {
        var index = 27;
        var component = CreateComponent<BrataRen.RaidNation.Data.PhysicConfig>(index);
        component.mass = newMass;
        ReplaceComponent(index, component);
    }

    public void RemovePhysicConfig() {
        RemoveComponent(27);
    }

    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(41); } }
    public bool hasPrefab { get { return HasComponent(41); } }

    public void AddPrefab(string newName) {
        var index = 41;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        AddComponent(index, component);
    }

    public void ReplacePrefab(string newName) {
        var index = 41;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        ReplaceComponent(index, component);
    }

    public void RemovePrefab() {
        RemoveComponent(41);
    }

    public Game.Data.Export.ProfileImageDataConfigComponent profileImageDataConfig { get { return (Game.Data.Export.ProfileImageDataConfigComponent)GetComponent(13); } }
    public bool hasProfileImageDataConfig { get { return HasComponent(13); } }

    public void AddProfileImageDataConfig(string[] newImages) {
        var index = 13;
        var component = CreateComponent<Game.Data.Export.ProfileImageDataConfigComponent>(index);
        component.images = newImages;
        AddComponent(index, component);
    }

    public void ReplaceProfileImageDataConfig(string[] newImages) {
        var index = 13;
        var component = CreateComponent<Game.Data.Export.ProfileImageDataConfigComponent>(index);
        component.images = newImages;
        ReplaceComponent(index, component);
    }

    public void RemoveProfileImageDataConfig() {
        RemoveComponent(13);
    }

    public Game.Data.Export.QuestConfigComponent questConfig { get { return (Game.Data.Export.QuestConfigComponent)GetComponent(14); } }
    public bool hasQuestConfig { get { return HasComponent(14); } }

    public void AddQuestConfig(string newName, string newDescription, string newQuestType, int newGoalAmount, string newCollectType, int newCollectAmount, string newChain, int newOrderInChain) {
        var index = 14;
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

    public void ReplaceQuestConfig(string newName, string newDescription, string newQuestType, int newGoalAmount, string newCollectType, int newCollectAmount, string newChain, int newOrderInChain) {
        var index = 14;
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
        RemoveComponent(14);
    }

    public BrataRen.RaidNation.Battle.RangedAttackConfig rangedAttackConfig { get { return (BrataRen.RaidNation.Battle.RangedAttackConfig)GetComponent(19); } }
    public bool hasRangedAttackConfig { get { return HasComponent(19); } }

    public void AddRangedAttackConfig(string newProjectilePrefab, float newHeightMultiplier, int newProjectileType) {
        var index = 19;
        var component = CreateComponent<BrataRen.RaidNation.Battle.RangedAttackConfig>(index);
        component.projectilePrefab = newProjectilePrefab;
        component.heightMultiplier = newHeightMultiplier;
        component.projectileType = newProjectileType;
        AddComponent(index, component);
    }

    public void ReplaceRangedAttackConfig(string newProjectilePrefab, float newHeightMultiplier, int newProjectileType) {
        var index = 19;
        var component = CreateComponent<BrataRen.RaidNation.Battle.RangedAttackConfig>(index);
        component.projectilePrefab = newProjectilePrefab;
        component.heightMultiplier = newHeightMultiplier;
        component.projectileType = newProjectileType;
        ReplaceComponent(index, component);
    }

    public void RemoveRangedAttackConfig() {
        RemoveComponent(19);
    }

    /// <summary>
    /// Shared fallback instance for the stationary flag.
    /// </summary>
    static readonly BrataRen.RaidNation.Battle.StationaryComponent stationaryComponent = new BrataRen.RaidNation.Battle.StationaryComponent();

    /// <summary>
    /// Turning the flag on or off raises the entity's add or remove events. The stationary listener
    /// components above are separate and are not called from here.
    /// </summary>
    public bool isStationary {
        get { return HasComponent(20); }
        set {
            if (value != isStationary) {
                var index = 20;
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

    public BrataRen.RaidNation.SummonCostConfigComponent summonCostConfig { get { return (BrataRen.RaidNation.SummonCostConfigComponent)GetComponent(35); } }
    public bool hasSummonCostConfig { get { return HasComponent(35); } }

    public void AddSummonCostConfig(int[] newValues) {
        var index = 35;
        var component = CreateComponent<BrataRen.RaidNation.SummonCostConfigComponent>(index);
        component.values = newValues;
        AddComponent(index, component);
    }

    public void ReplaceSummonCostConfig(int[] newValues) {
        var index = 35;
        var component = CreateComponent<BrataRen.RaidNation.SummonCostConfigComponent>(index);
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveSummonCostConfig() {
        RemoveComponent(35);
    }

    /// <summary>
    /// Shared fallback instance for the summoner flag.
    /// </summary>
    static readonly BrataRen.RaidNation.SummonerComponent summonerComponent = new BrataRen.RaidNation.SummonerComponent();

    public bool isSummoner {
        get { return HasComponent(36); }
        set {
            if (value != isSummoner) {
                var index = 36;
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

    public TokenRewardConfigComponent tokenRewardConfig { get { return (TokenRewardConfigComponent)GetComponent(42); } }
    public bool hasTokenRewardConfig { get { return HasComponent(42); } }

    /// <summary>
    /// TokenData values are stored as given; whether they are copied depends on whether TokenData
    /// is a struct.
    /// </summary>
    public void AddTokenRewardConfig(TokenData newOnVictory, TokenData newOnLoss) {
        var index = 42;
        var component = CreateComponent<TokenRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        AddComponent(index, component);
    }

    public void ReplaceTokenRewardConfig(TokenData newOnVictory, TokenData newOnLoss) {
        var index = 42;
        var component = CreateComponent<TokenRewardConfigComponent>(index);
        component.onVictory = newOnVictory;
        component.onLoss = newOnLoss;
        ReplaceComponent(index, component);
    }

    public void RemoveTokenRewardConfig() {
        RemoveComponent(42);
    }

    public BrataRen.RaidNation.TreasureConfigComponent treasureConfig { get { return (BrataRen.RaidNation.TreasureConfigComponent)GetComponent(37); } }
    public bool hasTreasureConfig { get { return HasComponent(37); } }

    /// <summary>
    /// The win and lose min and max values are stored unchecked, and sizeByLevel is shared with the
    /// caller.
    /// </summary>
    public void AddTreasureConfig(int newGoldReward, int newWinMin, int newWinMax, int newLoseMin, int newLoseMax, int newCooldown, int[] newSizeByLevel) {
        var index = 37;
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

    public void ReplaceTreasureConfig(int newGoldReward, int newWinMin, int newWinMax, int newLoseMin, int newLoseMax, int newCooldown, int[] newSizeByLevel) {
        var index = 37;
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
        RemoveComponent(37);
    }

    public TrophyRewardConfig trophyRewardConfig { get { return (TrophyRewardConfig)GetComponent(43); } }
    public bool hasTrophyRewardConfig { get { return HasComponent(43); } }

    public void AddTrophyRewardConfig(int newWin, int newLose) {
        var index = 43;
        var component = CreateComponent<TrophyRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        AddComponent(index, component);
    }

    public void ReplaceTrophyRewardConfig(int newWin, int newLose) {
        var index = 43;
        var component = CreateComponent<TrophyRewardConfig>(index);
        component.win = newWin;
        component.lose = newLose;
        ReplaceComponent(index, component);
    }

    public void RemoveTrophyRewardConfig() {
        RemoveComponent(43);
    }

    public BrataRen.RaidNation.Data.UnitConfigComponent unitConfig { get { return (BrataRen.RaidNation.Data.UnitConfigComponent)GetComponent(28); } }
    public bool hasUnitConfig { get { return HasComponent(28); } }

    /// <summary>
    /// The abilities array is kept by reference.
    /// </summary>
    public void AddUnitConfig(string[] newAbilities, int newCount) {
        var index = 28;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitConfigComponent>(index);
        component.abilities = newAbilities;
        component.count = newCount;
        AddComponent(index, component);
    }

    public void ReplaceUnitConfig(string[] newAbilities, int newCount) {
        var index = 28;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitConfigComponent>(index);
        component.abilities = newAbilities;
        component.count = newCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitConfig() {
        RemoveComponent(28);
    }

    public BrataRen.RaidNation.Data.UnitVfxConfig unitVfxConfig { get { return (BrataRen.RaidNation.Data.UnitVfxConfig)GetComponent(29); } }
    public bool hasUnitVfxConfig { get { return HasComponent(29); } }

    public void AddUnitVfxConfig(string newDeath, string newAttack) {
        var index = 29;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitVfxConfig>(index);
        component.death = newDeath;
        component.attack = newAttack;
        AddComponent(index, component);
    }

    public void ReplaceUnitVfxConfig(string newDeath, string newAttack) {
        var index = 29;
        var component = CreateComponent<BrataRen.RaidNation.Data.UnitVfxConfig>(index);
        component.death = newDeath;
        component.attack = newAttack;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitVfxConfig() {
        RemoveComponent(29);
    }

    public BrataRen.RaidNation.Data.UpgradeConfig upgradeConfig { get { return (BrataRen.RaidNation.Data.UpgradeConfig)GetComponent(30); } }
    public bool hasUpgradeConfig { get { return HasComponent(30); } }

    /// <summary>
    /// The two arrays are stored by reference; the int multipliers and exponent are stored
    /// unchecked.
    /// </summary>
    public void AddUpgradeConfig(int newBaseMeatCost, int newMeatCostMultiplier, int newMeatCostExp, int newElixirCostBase, int newElixirCostMultiplier, int[] newElixirLevels, int newBaseXpGain, int newXpGainMultiplier, int[] newEquipmentUnlockLevel) {
        var index = 30;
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

    public void ReplaceUpgradeConfig(int newBaseMeatCost, int newMeatCostMultiplier, int newMeatCostExp, int newElixirCostBase, int newElixirCostMultiplier, int[] newElixirLevels, int newBaseXpGain, int newXpGainMultiplier, int[] newEquipmentUnlockLevel) {
        var index = 30;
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

    public void RemoveUpgradeConfig() {
        RemoveComponent(30);
    }
}
