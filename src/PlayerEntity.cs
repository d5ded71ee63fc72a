/*
 * Gives a player entity typed access to its component slots, each addressed by an index from
 * PlayerComponentsLookup and stored in the Entitas base Entity. Data slots get a getter, a
 * has-check and Add, Replace and Remove methods. These methods fill a component taken from the
 * entity's pool through CreateComponent and then hand it to the base class. Marker slots are
 * toggled through bool properties that fall back on shared static instances. Listener slots hold a
 * List of subscriber interfaces; their single-subscriber Add and Remove overloads edit that list
 * in place and then call Replace. Add throws on a filled slot, and Remove and the getters throw on
 * an empty one, so callers check the has-property first or use Replace, which works either way.
 */
using Game.Features.BattleKey;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Features.Currency.System;
using BrataRen.RaidNation.Player;
using UnityEngine;
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Every member reads or writes the base Entity's component array through a lookup index. The only
/// state this class holds itself is the six static marker instances below, shared by all
/// PlayerEntity objects.
/// </summary>
public sealed class PlayerEntity : Entity {

    /// <summary>
    /// Fallback marker instances for the bool flag setters, used only when the pool for that index
    /// is empty. One instance can sit on many entities at once, and once removed it is pushed into
    /// the pool like any other, so any field on these types would be shared between entities.
    /// </summary>
    static readonly AutoBattleEnabledComponent autoBattleEnabledComponent = new AutoBattleEnabledComponent();
    static readonly CollectTreasureComponent collectTreasureComponent = new BrataRen.RaidNation.CollectTreasureComponent();
    static readonly PlayerDataComponent playerDataComponent = new PlayerDataComponent();
    static readonly SubmitTreasureCmdComponent submitTreasureCmdComponent = new BrataRen.RaidNation.SubmitTreasureCmdComponent();
    static readonly SummonCmd summonCmdComponent = new SummonCmd();
    static readonly TreasureReadyComponent treasureReadyComponent = new BrataRen.RaidNation.TreasureReadyComponent();

    /// <summary>
    /// Casts whatever sits in the slot. The base GetComponent throws when the slot is empty, so
    /// test hasAddUnitUpgradePointsCmd before reading id or points.
    /// </summary>
    public AddUnitUpgradePointsCmd addUnitUpgradePointsCmd { get { return (AddUnitUpgradePointsCmd)GetComponent(PlayerComponentsLookup.AddUnitUpgradePointsCmd); } }
    public bool hasAddUnitUpgradePointsCmd { get { return HasComponent(PlayerComponentsLookup.AddUnitUpgradePointsCmd); } }

    /// <summary>
    /// AddComponent throws if the entity already carries this component. A second command while one
    /// is pending must go through ReplaceAddUnitUpgradePointsCmd, or wait until the first is
    /// removed.
    /// </summary>
    public void AddAddUnitUpgradePointsCmd(string newId, int newPoints) {
        var index = PlayerComponentsLookup.AddUnitUpgradePointsCmd;
        // CreateComponent may return a pooled instance that still holds an earlier id and points,
        // which is why both fields are written before the component is attached.
        var component = CreateComponent<AddUnitUpgradePointsCmd>(index);
        component.id = newId;
        component.points = newPoints;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether the slot is empty or filled. The base Replace adds the component when it is
    /// absent. Otherwise it installs this fresh instance, pushes the previous one back into the
    /// pool and raises the replaced event, even when id and points equal the old values.
    /// </summary>
    public void ReplaceAddUnitUpgradePointsCmd(string newId, int newPoints) {
        var index = PlayerComponentsLookup.AddUnitUpgradePointsCmd;
        var component = CreateComponent<AddUnitUpgradePointsCmd>(index);
        component.id = newId;
        component.points = newPoints;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The base Entity throws when no such component is present. On success the instance returns to
    /// the pool and can be handed out by the next CreateComponent for this index.
    /// </summary>
    public void RemoveAddUnitUpgradePointsCmd() {
        RemoveComponent(PlayerComponentsLookup.AddUnitUpgradePointsCmd);
    }

    /// <summary>
    /// Marker flag with no data: the presence of the component is the value.
    /// </summary>
    public bool isAutoBattleEnabled {
        get { return HasComponent(PlayerComponentsLookup.AutoBattleEnabled); }
        set {
            // The equality guard makes repeated sets harmless. Without it, setting true twice
            // would reach AddComponent on a filled slot, and setting false on an empty one would
            // reach RemoveComponent, and both throw.
            if (value != isAutoBattleEnabled) {
                var index = PlayerComponentsLookup.AutoBattleEnabled;
                if (value) {
                    // A pooled instance is preferred over the shared static one. Example: the
                    // first entity to turn the flag on gets autoBattleEnabledComponent. When that
                    // entity turns the flag off, the instance is pushed into the pool, and the
                    // next entity to turn the flag on pops that same object.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : autoBattleEnabledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds the list of IAutoBattleEnabledListener subscribers. It throws when the slot is
    /// missing, so check hasAutoBattleEnabledListener first.
    /// </summary>
    public AutoBattleEnabledListenerComponent autoBattleEnabledListener { get { return (AutoBattleEnabledListenerComponent)GetComponent(PlayerComponentsLookup.AutoBattleEnabledListener); } }
    public bool hasAutoBattleEnabledListener { get { return HasComponent(PlayerComponentsLookup.AutoBattleEnabledListener); } }

    /// <summary>
    /// Stores the caller's list object itself, not a copy, so later single-listener calls and any
    /// outside code holding the list all edit the same instance. It throws if the slot is already
    /// filled.
    /// </summary>
    public void AddAutoBattleEnabledListener(List<IAutoBattleEnabledListener> newValue) {
        var index = PlayerComponentsLookup.AutoBattleEnabledListener;
        var component = CreateComponent<AutoBattleEnabledListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Like the Add overload, but also valid on a filled slot. The single-listener Add and Remove
    /// overloads end by calling this with the edited list.
    /// </summary>
    public void ReplaceAutoBattleEnabledListener(List<IAutoBattleEnabledListener> newValue) {
        var index = PlayerComponentsLookup.AutoBattleEnabledListener;
        var component = CreateComponent<AutoBattleEnabledListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAutoBattleEnabledListener() {
        RemoveComponent(PlayerComponentsLookup.AutoBattleEnabledListener);
    }

    /// <summary>
    /// Edits the current list in place, or starts a new list when the slot is empty, then calls
    /// Replace so the slot gets a fresh component and the replaced event fires. Nothing stops
    /// duplicates: adding the same listener twice stores it twice, and it then takes two removals
    /// to drop it.
    /// </summary>
    public void AddAutoBattleEnabledListener(IAutoBattleEnabledListener value) {
        var listeners = hasAutoBattleEnabledListener
            ? autoBattleEnabledListener.value
            : new List<IAutoBattleEnabledListener>();
        listeners.Add(value);
        ReplaceAutoBattleEnabledListener(listeners);
    }

    /// <summary>
    /// Requires the slot to exist, since the getter throws otherwise. List.Remove drops only the
    /// first match and leaves the list unchanged when the listener is absent, but Replace runs
    /// anyway. Example: [a, b] minus a leaves [b] and replaces. Then minus b leaves [], and with
    /// the default argument the whole component is removed; with false the component stays, holding
    /// an empty list.
    /// </summary>
    public void RemoveAutoBattleEnabledListener(IAutoBattleEnabledListener value, bool removeComponentWhenEmpty = true) {
        var listeners = autoBattleEnabledListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAutoBattleEnabledListener();
        } else {
            ReplaceAutoBattleEnabledListener(listeners);
        }
    }

    /// <summary>
    /// A separate slot with its own list. Subscribers added here are not in
    /// autoBattleEnabledListener, and the two lists are edited and removed independently.
    /// </summary>
    public AutoBattleEnabledRemovedListenerComponent autoBattleEnabledRemovedListener { get { return (AutoBattleEnabledRemovedListenerComponent)GetComponent(PlayerComponentsLookup.AutoBattleEnabledRemovedListener); } }
    public bool hasAutoBattleEnabledRemovedListener { get { return HasComponent(PlayerComponentsLookup.AutoBattleEnabledRemovedListener); } }

    public void AddAutoBattleEnabledRemovedListener(List<IAutoBattleEnabledRemovedListener> newValue) {
        var index = PlayerComponentsLookup.AutoBattleEnabledRemovedListener;
        var component = CreateComponent<AutoBattleEnabledRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAutoBattleEnabledRemovedListener(List<IAutoBattleEnabledRemovedListener> newValue) {
        var index = PlayerComponentsLookup.AutoBattleEnabledRemovedListener;
        var component = CreateComponent<AutoBattleEnabledRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAutoBattleEnabledRemovedListener() {
        RemoveComponent(PlayerComponentsLookup.AutoBattleEnabledRemovedListener);
    }

    /// <summary>
    /// Applies the same in-place append and replace as the enabled-listener overload, but only to
    /// the removed-listener list.
    /// </summary>
    public void AddAutoBattleEnabledRemovedListener(IAutoBattleEnabledRemovedListener value) {
        var listeners = hasAutoBattleEnabledRemovedListener
            ? autoBattleEnabledRemovedListener.value
            : new List<IAutoBattleEnabledRemovedListener>();
        listeners.Add(value);
        ReplaceAutoBattleEnabledRemovedListener(listeners);
    }

    /// <summary>
    /// Passing removeComponentWhenEmpty as false keeps hasAutoBattleEnabledRemovedListener true
    /// even with zero subscribers left.
    /// </summary>
    public void RemoveAutoBattleEnabledRemovedListener(IAutoBattleEnabledRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = autoBattleEnabledRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAutoBattleEnabledRemovedListener();
        } else {
            ReplaceAutoBattleEnabledRemovedListener(listeners);
        }
    }

    public BattleKeyTime battleKeyTime { get { return (BattleKeyTime)GetComponent(PlayerComponentsLookup.BattleKeyTime); } }
    public bool hasBattleKeyTime { get { return HasComponent(PlayerComponentsLookup.BattleKeyTime); } }

    /// <summary>
    /// Sets the single float field. A second AddBattleKeyTime while one exists throws, so repeated
    /// updates go through ReplaceBattleKeyTime.
    /// </summary>
    public void AddBattleKeyTime(float newTime) {
        var index = PlayerComponentsLookup.BattleKeyTime;
        var component = CreateComponent<BattleKeyTime>(index);
        component.time = newTime;
        AddComponent(index, component);
    }

    public void ReplaceBattleKeyTime(float newTime) {
        var index = PlayerComponentsLookup.BattleKeyTime;
        var component = CreateComponent<BattleKeyTime>(index);
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleKeyTime() {
        RemoveComponent(PlayerComponentsLookup.BattleKeyTime);
    }

    public BattleKeyTimeListenerComponent battleKeyTimeListener { get { return (BattleKeyTimeListenerComponent)GetComponent(PlayerComponentsLookup.BattleKeyTimeListener); } }
    public bool hasBattleKeyTimeListener { get { return HasComponent(PlayerComponentsLookup.BattleKeyTimeListener); } }

    public void AddBattleKeyTimeListener(List<IBattleKeyTimeListener> newValue) {
        var index = PlayerComponentsLookup.BattleKeyTimeListener;
        var component = CreateComponent<BattleKeyTimeListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleKeyTimeListener(List<IBattleKeyTimeListener> newValue) {
        var index = PlayerComponentsLookup.BattleKeyTimeListener;
        var component = CreateComponent<BattleKeyTimeListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleKeyTimeListener() {
        RemoveComponent(PlayerComponentsLookup.BattleKeyTimeListener);
    }

    /// <summary>
    /// Each call attaches a new component instance, because the old one is still attached when
    /// CreateComponent runs. A battleKeyTimeListener reference read before the call is therefore
    /// not the object attached after it, though both share the same list.
    /// </summary>
    public void AddBattleKeyTimeListener(IBattleKeyTimeListener value) {
        var listeners = hasBattleKeyTimeListener
            ? battleKeyTimeListener.value
            : new List<IBattleKeyTimeListener>();
        listeners.Add(value);
        ReplaceBattleKeyTimeListener(listeners);
    }

    /// <summary>
    /// Calling this with a listener that was never added still reads the slot and calls Replace. It
    /// throws if the slot is missing; otherwise it raises a replaced event with the list unchanged.
    /// </summary>
    public void RemoveBattleKeyTimeListener(IBattleKeyTimeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleKeyTimeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleKeyTimeListener();
        } else {
            ReplaceBattleKeyTimeListener(listeners);
        }
    }

    /// <summary>
    /// Holds CampUnitData keyed by string. The getter throws when the slot is absent.
    /// </summary>
    public CampComponent camp { get { return (CampComponent)GetComponent(PlayerComponentsLookup.Camp); } }
    public bool hasCamp { get { return HasComponent(PlayerComponentsLookup.Camp); } }

    /// <summary>
    /// Keeps the dictionary by reference. Editing it in place afterwards raises no entity event,
    /// whereas calling ReplaceCamp raises one, even when passed the same dictionary.
    /// </summary>
    public void AddCamp(Dictionary<string, CampUnitData> newUnits) {
        var index = PlayerComponentsLookup.Camp;
        var component = CreateComponent<CampComponent>(index);
        component.units = newUnits;
        AddComponent(index, component);
    }

    public void ReplaceCamp(Dictionary<string, CampUnitData> newUnits) {
        var index = PlayerComponentsLookup.Camp;
        var component = CreateComponent<CampComponent>(index);
        component.units = newUnits;
        ReplaceComponent(index, component);
    }

    public void RemoveCamp() {
        RemoveComponent(PlayerComponentsLookup.Camp);
    }

    public CampListenerComponent campListener { get { return (CampListenerComponent)GetComponent(PlayerComponentsLookup.CampListener); } }
    public bool hasCampListener { get { return HasComponent(PlayerComponentsLookup.CampListener); } }

    public void AddCampListener(List<ICampListener> newValue) {
        var index = PlayerComponentsLookup.CampListener;
        var component = CreateComponent<CampListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCampListener(List<ICampListener> newValue) {
        var index = PlayerComponentsLookup.CampListener;
        var component = CreateComponent<CampListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCampListener() {
        RemoveComponent(PlayerComponentsLookup.CampListener);
    }

    /// <summary>
    /// Example: with no slot, AddCampListener(x) builds [x] and Replace adds the component. A later
    /// AddCampListener(y) turns that same list into [x, y] and replaces the component.
    /// </summary>
    public void AddCampListener(ICampListener value) {
        var listeners = hasCampListener
            ? campListener.value
            : new List<ICampListener>();
        listeners.Add(value);
        ReplaceCampListener(listeners);
    }

    /// <summary>
    /// With the default argument, removing the last subscriber removes the CampListener component,
    /// so hasCampListener turns false.
    /// </summary>
    public void RemoveCampListener(ICampListener value, bool removeComponentWhenEmpty = true) {
        var listeners = campListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveCampListener();
        } else {
            ReplaceCampListener(listeners);
        }
    }

    /// <summary>
    /// Toggled like isAutoBattleEnabled. True attaches a pooled marker or the shared
    /// collectTreasureComponent, false removes it, and setting the current value does nothing.
    /// </summary>
    public bool isCollectTreasure {
        get { return HasComponent(PlayerComponentsLookup.CollectTreasure); }
        set {
            if (value != isCollectTreasure) {
                var index = PlayerComponentsLookup.CollectTreasure;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectTreasureComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public CurrencyAddedComponent currencyAdded { get { return (CurrencyAddedComponent)GetComponent(PlayerComponentsLookup.CurrencyAdded); } }
    public bool hasCurrencyAdded { get { return HasComponent(PlayerComponentsLookup.CurrencyAdded); } }

    /// <summary>
    /// Holds a currency id and a double amount. Add throws on a filled slot, so a second entry
    /// before the first is removed needs ReplaceCurrencyAdded, which overwrites both fields rather
    /// than combining them with the old ones.
    /// </summary>
    public void AddCurrencyAdded(string newCurrencyId, double newValue) {
        var index = PlayerComponentsLookup.CurrencyAdded;
        var component = CreateComponent<CurrencyAddedComponent>(index);
        component.currencyId = newCurrencyId;
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCurrencyAdded(string newCurrencyId, double newValue) {
        var index = PlayerComponentsLookup.CurrencyAdded;
        var component = CreateComponent<CurrencyAddedComponent>(index);
        component.currencyId = newCurrencyId;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrencyAdded() {
        RemoveComponent(PlayerComponentsLookup.CurrencyAdded);
    }

    public CurrencyComponent currency { get { return (CurrencyComponent)GetComponent(PlayerComponentsLookup.Currency); } }
    public bool hasCurrency { get { return HasComponent(PlayerComponentsLookup.Currency); } }

    /// <summary>
    /// The dictionary is stored as given. This method neither copies nor validates it, and a null
    /// dictionary is accepted as is.
    /// </summary>
    public void AddCurrency(Dictionary<string, double> newDict) {
        var index = PlayerComponentsLookup.Currency;
        var component = CreateComponent<CurrencyComponent>(index);
        component.dict = newDict;
        AddComponent(index, component);
    }

    public void ReplaceCurrency(Dictionary<string, double> newDict) {
        var index = PlayerComponentsLookup.Currency;
        var component = CreateComponent<CurrencyComponent>(index);
        component.dict = newDict;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrency() {
        RemoveComponent(PlayerComponentsLookup.Currency);
    }

    public CurrencyListenerComponent currencyListener { get { return (CurrencyListenerComponent)GetComponent(PlayerComponentsLookup.CurrencyListener); } }
    public bool hasCurrencyListener { get { return HasComponent(PlayerComponentsLookup.CurrencyListener); } }

    public void AddCurrencyListener(List<ICurrencyListener> newValue) {
        var index = PlayerComponentsLookup.CurrencyListener;
        var component = CreateComponent<CurrencyListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCurrencyListener(List<ICurrencyListener> newValue) {
        var index = PlayerComponentsLookup.CurrencyListener;
        var component = CreateComponent<CurrencyListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrencyListener() {
        RemoveComponent(PlayerComponentsLookup.CurrencyListener);
    }

    /// <summary>
    /// The list is edited in place before Replace, so any code that read currencyListener.value
    /// earlier sees the new subscriber in the list it already holds.
    /// </summary>
    public void AddCurrencyListener(ICurrencyListener value) {
        var listeners = hasCurrencyListener
            ? currencyListener.value
            : new List<ICurrencyListener>();
        listeners.Add(value);
        ReplaceCurrencyListener(listeners);
    }

    public void RemoveCurrencyListener(ICurrencyListener value, bool removeComponentWhenEmpty = true) {
        var listeners = currencyListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveCurrencyListener();
        } else {
            ReplaceCurrencyListener(listeners);
        }
    }

    /// <summary>
    /// Holds ItemData keyed by string. The getter throws when the slot is absent.
    /// </summary>
    public ItemsComponent items { get { return (ItemsComponent)GetComponent(PlayerComponentsLookup.Items); } }
    public bool hasItems { get { return HasComponent(PlayerComponentsLookup.Items); } }

    /// <summary>
    /// Like AddCurrency, this attaches the caller's dictionary without copying it. Add throws if
    /// the entity already has items.
    /// </summary>
    public void AddItems(Dictionary<string, ItemData> newDict) {
        var index = PlayerComponentsLookup.Items;
        var component = CreateComponent<ItemsComponent>(index);
        component.dict = newDict;
        AddComponent(index, component);
    }

    public void ReplaceItems(Dictionary<string, ItemData> newDict) {
        var index = PlayerComponentsLookup.Items;
        var component = CreateComponent<ItemsComponent>(index);
        component.dict = newDict;
        ReplaceComponent(index, component);
    }

    public void RemoveItems() {
        RemoveComponent(PlayerComponentsLookup.Items);
    }

    public ItemsListenerComponent itemsListener { get { return (ItemsListenerComponent)GetComponent(PlayerComponentsLookup.ItemsListener); } }
    public bool hasItemsListener { get { return HasComponent(PlayerComponentsLookup.ItemsListener); } }

    public void AddItemsListener(List<IItemsListener> newValue) {
        var index = PlayerComponentsLookup.ItemsListener;
        var component = CreateComponent<ItemsListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceItemsListener(List<IItemsListener> newValue) {
        var index = PlayerComponentsLookup.ItemsListener;
        var component = CreateComponent<ItemsListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveItemsListener() {
        RemoveComponent(PlayerComponentsLookup.ItemsListener);
    }

    public void AddItemsListener(IItemsListener value) {
        var listeners = hasItemsListener
            ? itemsListener.value
            : new List<IItemsListener>();
        listeners.Add(value);
        ReplaceItemsListener(listeners);
    }

    /// <summary>
    /// Removing a listener that was added twice leaves one copy in the list, so the slot survives
    /// and the listener stays subscribed.
    /// </summary>
    public void RemoveItemsListener(IItemsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = itemsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveItemsListener();
        } else {
            ReplaceItemsListener(listeners);
        }
    }

    /// <summary>
    /// Marker flag with no fields. A pooled instance is used first, and the shared
    /// playerDataComponent otherwise.
    /// </summary>
    public bool isPlayerData {
        get { return HasComponent(PlayerComponentsLookup.PlayerData); }
        set {
            if (value != isPlayerData) {
                var index = PlayerComponentsLookup.PlayerData;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerDataComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PlayerInfoComponent playerInfo { get { return (PlayerInfoComponent)GetComponent(PlayerComponentsLookup.PlayerInfo); } }
    public bool hasPlayerInfo { get { return HasComponent(PlayerComponentsLookup.PlayerInfo); } }

    /// <summary>
    /// Both strings are stored as given, null included. Nothing here checks the display name or the
    /// avatar URL.
    /// </summary>
    public void AddPlayerInfo(string newDisplayName, string newAvatarUrl) {
        var index = PlayerComponentsLookup.PlayerInfo;
        var component = CreateComponent<PlayerInfoComponent>(index);
        component.displayName = newDisplayName;
        component.avatarUrl = newAvatarUrl;
        AddComponent(index, component);
    }

    public void ReplacePlayerInfo(string newDisplayName, string newAvatarUrl) {
        var index = PlayerComponentsLookup.PlayerInfo;
        var component = CreateComponent<PlayerInfoComponent>(index);
        component.displayName = newDisplayName;
        component.avatarUrl = newAvatarUrl;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerInfo() {
        RemoveComponent(PlayerComponentsLookup.PlayerInfo);
    }

    public PlayerInfoListenerComponent playerInfoListener { get { return (PlayerInfoListenerComponent)GetComponent(PlayerComponentsLookup.PlayerInfoListener); } }
    public bool hasPlayerInfoListener { get { return HasComponent(PlayerComponentsLookup.PlayerInfoListener); } }

    public void AddPlayerInfoListener(List<IPlayerInfoListener> newValue) {
        var index = PlayerComponentsLookup.PlayerInfoListener;
        var component = CreateComponent<PlayerInfoListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerInfoListener(List<IPlayerInfoListener> newValue) {
        var index = PlayerComponentsLookup.PlayerInfoListener;
        var component = CreateComponent<PlayerInfoListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerInfoListener() {
        RemoveComponent(PlayerComponentsLookup.PlayerInfoListener);
    }

    /// <summary>
    /// When the slot is empty a new list is created here, so the first subscriber makes Replace add
    /// the component and later subscribers make it replace the component.
    /// </summary>
    public void AddPlayerInfoListener(IPlayerInfoListener value) {
        var listeners = hasPlayerInfoListener
            ? playerInfoListener.value
            : new List<IPlayerInfoListener>();
        listeners.Add(value);
        ReplacePlayerInfoListener(listeners);
    }

    public void RemovePlayerInfoListener(IPlayerInfoListener value, bool removeComponentWhenEmpty = true) {
        var listeners = playerInfoListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerInfoListener();
        } else {
            ReplacePlayerInfoListener(listeners);
        }
    }

    public PlayerLevelComponent playerLevel { get { return (PlayerLevelComponent)GetComponent(PlayerComponentsLookup.PlayerLevel); } }
    public bool hasPlayerLevel { get { return HasComponent(PlayerComponentsLookup.PlayerLevel); } }

    /// <summary>
    /// The level is stored as a plain int with no range check. ReplacePlayerLevel likewise accepts
    /// any value, including zero or negatives.
    /// </summary>
    public void AddPlayerLevel(int newLevel) {
        var index = PlayerComponentsLookup.PlayerLevel;
        var component = CreateComponent<PlayerLevelComponent>(index);
        component.level = newLevel;
        AddComponent(index, component);
    }

    public void ReplacePlayerLevel(int newLevel) {
        var index = PlayerComponentsLookup.PlayerLevel;
        var component = CreateComponent<PlayerLevelComponent>(index);
        component.level = newLevel;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerLevel() {
        RemoveComponent(PlayerComponentsLookup.PlayerLevel);
    }

    public PlayerLevelListenerComponent playerLevelListener { get { return (PlayerLevelListenerComponent)GetComponent(PlayerComponentsLookup.PlayerLevelListener); } }
    public bool hasPlayerLevelListener { get { return HasComponent(PlayerComponentsLookup.PlayerLevelListener); } }

    public void AddPlayerLevelListener(List<IPlayerLevelListener> newValue) {
        var index = PlayerComponentsLookup.PlayerLevelListener;
        var component = CreateComponent<PlayerLevelListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerLevelListener(List<IPlayerLevelListener> newValue) {
        var index = PlayerComponentsLookup.PlayerLevelListener;
        var component = CreateComponent<PlayerLevelListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerLevelListener() {
        RemoveComponent(PlayerComponentsLookup.PlayerLevelListener);
    }

    public void AddPlayerLevelListener(IPlayerLevelListener value) {
        var listeners = hasPlayerLevelListener
            ? playerLevelListener.value
            : new List<IPlayerLevelListener>();
        listeners.Add(value);
        ReplacePlayerLevelListener(listeners);
    }

    public void RemovePlayerLevelListener(IPlayerLevelListener value, bool removeComponentWhenEmpty = true) {
        var listeners = playerLevelListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerLevelListener();
        } else {
            ReplacePlayerLevelListener(listeners);
        }
    }

    public PlayerStatsComponent playerStats { get { return (PlayerStatsComponent)GetComponent(PlayerComponentsLookup.PlayerStats); } }
    public bool hasPlayerStats { get { return HasComponent(PlayerComponentsLookup.PlayerStats); } }

    /// <summary>
    /// Stores the data object in the single data field. Add throws when stats already exist, while
    /// ReplacePlayerStats works either way.
    /// </summary>
    public void AddPlayerStats(PlayerStatsData newData) {
        var index = PlayerComponentsLookup.PlayerStats;
        var component = CreateComponent<PlayerStatsComponent>(index);
        component.data = newData;
        AddComponent(index, component);
    }

    public void ReplacePlayerStats(PlayerStatsData newData) {
        var index = PlayerComponentsLookup.PlayerStats;
        var component = CreateComponent<PlayerStatsComponent>(index);
        component.data = newData;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerStats() {
        RemoveComponent(PlayerComponentsLookup.PlayerStats);
    }

    public PlayerUnitsComponent playerUnits { get { return (PlayerUnitsComponent)GetComponent(PlayerComponentsLookup.PlayerUnits); } }
    public bool hasPlayerUnits { get { return HasComponent(PlayerComponentsLookup.PlayerUnits); } }

    /// <summary>
    /// HeroData keyed by string, attached by reference in the same way as the camp dictionary.
    /// </summary>
    public void AddPlayerUnits(Dictionary<string, HeroData> newUnits) {
        var index = PlayerComponentsLookup.PlayerUnits;
        var component = CreateComponent<PlayerUnitsComponent>(index);
        component.units = newUnits;
        AddComponent(index, component);
    }

    public void ReplacePlayerUnits(Dictionary<string, HeroData> newUnits) {
        var index = PlayerComponentsLookup.PlayerUnits;
        var component = CreateComponent<PlayerUnitsComponent>(index);
        component.units = newUnits;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerUnits() {
        RemoveComponent(PlayerComponentsLookup.PlayerUnits);
    }

    public PlayerUnitsListenerComponent playerUnitsListener { get { return (PlayerUnitsListenerComponent)GetComponent(PlayerComponentsLookup.PlayerUnitsListener); } }
    public bool hasPlayerUnitsListener { get { return HasComponent(PlayerComponentsLookup.PlayerUnitsListener); } }

    public void AddPlayerUnitsListener(List<IPlayerUnitsListener> newValue) {
        var index = PlayerComponentsLookup.PlayerUnitsListener;
        var component = CreateComponent<PlayerUnitsListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerUnitsListener(List<IPlayerUnitsListener> newValue) {
        var index = PlayerComponentsLookup.PlayerUnitsListener;
        var component = CreateComponent<PlayerUnitsListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerUnitsListener() {
        RemoveComponent(PlayerComponentsLookup.PlayerUnitsListener);
    }

    public void AddPlayerUnitsListener(IPlayerUnitsListener value) {
        var listeners = hasPlayerUnitsListener
            ? playerUnitsListener.value
            : new List<IPlayerUnitsListener>();
        listeners.Add(value);
        ReplacePlayerUnitsListener(listeners);
    }

    public void RemovePlayerUnitsListener(IPlayerUnitsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = playerUnitsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerUnitsListener();
        } else {
            ReplacePlayerUnitsListener(listeners);
        }
    }

    /// <summary>
    /// Setting the flag to true again before it is cleared adds nothing, so at most one
    /// SubmitTreasureCmd marker exists on the entity.
    /// </summary>
    public bool isSubmitTreasureCmd {
        get { return HasComponent(PlayerComponentsLookup.SubmitTreasureCmd); }
        set {
            if (value != isSubmitTreasureCmd) {
                var index = PlayerComponentsLookup.SubmitTreasureCmd;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : submitTreasureCmdComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Setting the flag to false when it is unset does nothing, so repeating the clear raises no
    /// error.
    /// </summary>
    public bool isSummonCmd {
        get { return HasComponent(PlayerComponentsLookup.SummonCmd); }
        set {
            if (value != isSummonCmd) {
                var index = PlayerComponentsLookup.SummonCmd;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : summonCmdComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public TreasureComponent treasure { get { return (TreasureComponent)GetComponent(PlayerComponentsLookup.Treasure); } }
    public bool hasTreasure { get { return HasComponent(PlayerComponentsLookup.Treasure); } }

    /// <summary>
    /// Both fields are written together. To change only one, pass both values to ReplaceTreasure.
    /// Example: to set timer to 5 while keeping the amount, call ReplaceTreasure(treasure.amount,
    /// 5f).
    /// </summary>
    public void AddTreasure(double newAmount, float newTimer) {
        var index = PlayerComponentsLookup.Treasure;
        var component = CreateComponent<TreasureComponent>(index);
        component.amount = newAmount;
        component.timer = newTimer;
        AddComponent(index, component);
    }

    public void ReplaceTreasure(double newAmount, float newTimer) {
        var index = PlayerComponentsLookup.Treasure;
        var component = CreateComponent<TreasureComponent>(index);
        component.amount = newAmount;
        component.timer = newTimer;
        ReplaceComponent(index, component);
    }

    public void RemoveTreasure() {
        RemoveComponent(PlayerComponentsLookup.Treasure);
    }

    /// <summary>
    /// Holds the list of ITreasureListener subscribers. It is separate from treasureRemovedListener
    /// below.
    /// </summary>
    public TreasureListenerComponent treasureListener { get { return (TreasureListenerComponent)GetComponent(PlayerComponentsLookup.TreasureListener); } }
    public bool hasTreasureListener { get { return HasComponent(PlayerComponentsLookup.TreasureListener); } }

    public void AddTreasureListener(List<ITreasureListener> newValue) {
        var index = PlayerComponentsLookup.TreasureListener;
        var component = CreateComponent<TreasureListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTreasureListener(List<ITreasureListener> newValue) {
        var index = PlayerComponentsLookup.TreasureListener;
        var component = CreateComponent<TreasureListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTreasureListener() {
        RemoveComponent(PlayerComponentsLookup.TreasureListener);
    }

    public void AddTreasureListener(ITreasureListener value) {
        var listeners = hasTreasureListener
            ? treasureListener.value
            : new List<ITreasureListener>();
        listeners.Add(value);
        ReplaceTreasureListener(listeners);
    }

    public void RemoveTreasureListener(ITreasureListener value, bool removeComponentWhenEmpty = true) {
        var listeners = treasureListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveTreasureListener();
        } else {
            ReplaceTreasureListener(listeners);
        }
    }

    /// <summary>
    /// Marker flag. The shared treasureReadyComponent is the fallback instance when the pool for
    /// this index is empty.
    /// </summary>
    public bool isTreasureReady {
        get { return HasComponent(PlayerComponentsLookup.TreasureReady); }
        set {
            if (value != isTreasureReady) {
                var index = PlayerComponentsLookup.TreasureReady;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : treasureReadyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public TreasureReadyListenerComponent treasureReadyListener { get { return (TreasureReadyListenerComponent)GetComponent(PlayerComponentsLookup.TreasureReadyListener); } }
    public bool hasTreasureReadyListener { get { return HasComponent(PlayerComponentsLookup.TreasureReadyListener); } }

    public void AddTreasureReadyListener(List<ITreasureReadyListener> newValue) {
        var index = PlayerComponentsLookup.TreasureReadyListener;
        var component = CreateComponent<TreasureReadyListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTreasureReadyListener(List<ITreasureReadyListener> newValue) {
        var index = PlayerComponentsLookup.TreasureReadyListener;
        var component = CreateComponent<TreasureReadyListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTreasureReadyListener() {
        RemoveComponent(PlayerComponentsLookup.TreasureReadyListener);
    }

    public void AddTreasureReadyListener(ITreasureReadyListener value) {
        var listeners = hasTreasureReadyListener
            ? treasureReadyListener.value
            : new List<ITreasureReadyListener>();
        listeners.Add(value);
        ReplaceTreasureReadyListener(listeners);
    }

    public void RemoveTreasureReadyListener(ITreasureReadyListener value, bool removeComponentWhenEmpty = true) {
        var listeners = treasureReadyListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveTreasureReadyListener();
        } else {
            ReplaceTreasureReadyListener(listeners);
        }
    }

    /// <summary>
    /// Has its own list, independent of treasureListener: subscribing to one slot does not
    /// subscribe to the other.
    /// </summary>
    public TreasureRemovedListenerComponent treasureRemovedListener { get { return (TreasureRemovedListenerComponent)GetComponent(PlayerComponentsLookup.TreasureRemovedListener); } }
    public bool hasTreasureRemovedListener { get { return HasComponent(PlayerComponentsLookup.TreasureRemovedListener); } }

    public void AddTreasureRemovedListener(List<ITreasureRemovedListener> newValue) {
        var index = PlayerComponentsLookup.TreasureRemovedListener;
        var component = CreateComponent<TreasureRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTreasureRemovedListener(List<ITreasureRemovedListener> newValue) {
        var index = PlayerComponentsLookup.TreasureRemovedListener;
        var component = CreateComponent<TreasureRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTreasureRemovedListener() {
        RemoveComponent(PlayerComponentsLookup.TreasureRemovedListener);
    }

    public void AddTreasureRemovedListener(ITreasureRemovedListener value) {
        var listeners = hasTreasureRemovedListener
            ? treasureRemovedListener.value
            : new List<ITreasureRemovedListener>();
        listeners.Add(value);
        ReplaceTreasureRemovedListener(listeners);
    }

    public void RemoveTreasureRemovedListener(ITreasureRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = treasureRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveTreasureRemovedListener();
        } else {
            ReplaceTreasureRemovedListener(listeners);
        }
    }

    public UpgradeUnitCmd upgradeUnitCmd { get { return (UpgradeUnitCmd)GetComponent(PlayerComponentsLookup.UpgradeUnitCmd); } }
    public bool hasUpgradeUnitCmd { get { return HasComponent(PlayerComponentsLookup.UpgradeUnitCmd); } }

    /// <summary>
    /// Vector2 is a struct, so the position is copied into the component. Changing the caller's
    /// vector later does not change particlePosition.
    /// </summary>
    public void AddUpgradeUnitCmd(string newUnitUid, Vector2 newParticlePosition) {
        var index = PlayerComponentsLookup.UpgradeUnitCmd;
        var component = CreateComponent<UpgradeUnitCmd>(index);
        component.unitUid = newUnitUid;
        component.particlePosition = newParticlePosition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing while a command is pending discards the earlier unit uid and position; nothing
    /// combines the old and new values.
    /// </summary>
    public void ReplaceUpgradeUnitCmd(string newUnitUid, Vector2 newParticlePosition) {
        var index = PlayerComponentsLookup.UpgradeUnitCmd;
        var component = CreateComponent<UpgradeUnitCmd>(index);
        component.unitUid = newUnitUid;
        component.particlePosition = newParticlePosition;
        ReplaceComponent(index, component);
    }

    public void RemoveUpgradeUnitCmd() {
        RemoveComponent(PlayerComponentsLookup.UpgradeUnitCmd);
    }

    /// <summary>
    /// Holds a single int value. The getter throws when the slot is absent.
    /// </summary>
    public XPComponent xP { get { return (XPComponent)GetComponent(PlayerComponentsLookup.XP); } }
    public bool hasXP { get { return HasComponent(PlayerComponentsLookup.XP); } }

    /// <summary>
    /// Any int is accepted, including zero and negatives. Nothing here adds to an earlier value;
    /// the given number is stored as it is.
    /// </summary>
    public void AddXP(int newValue) {
        var index = PlayerComponentsLookup.XP;
        var component = CreateComponent<XPComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceXP(int newValue) {
        var index = PlayerComponentsLookup.XP;
        var component = CreateComponent<XPComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveXP() {
        RemoveComponent(PlayerComponentsLookup.XP);
    }

    public XPListenerComponent xPListener { get { return (XPListenerComponent)GetComponent(PlayerComponentsLookup.XPListener); } }
    public bool hasXPListener { get { return HasComponent(PlayerComponentsLookup.XPListener); } }

    public void AddXPListener(List<IXPListener> newValue) {
        var index = PlayerComponentsLookup.XPListener;
        var component = CreateComponent<XPListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceXPListener(List<IXPListener> newValue) {
        var index = PlayerComponentsLookup.XPListener;
        var component = CreateComponent<XPListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveXPListener() {
        RemoveComponent(PlayerComponentsLookup.XPListener);
    }

    /// <summary>
    /// Starts a list on first use. Later calls append to that list in place before replacing the
    /// component.
    /// </summary>
    public void AddXPListener(IXPListener value) {
        var listeners = hasXPListener
            ? xPListener.value
            : new List<IXPListener>();
        listeners.Add(value);
        ReplaceXPListener(listeners);
    }

    /// <summary>
    /// Example: [a] minus a empties the list, and with the default argument XPListener is removed.
    /// Passing false instead keeps the component with an empty list, and hasXPListener stays true.
    /// </summary>
    public void RemoveXPListener(IXPListener value, bool removeComponentWhenEmpty = true) {
        var listeners = xPListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveXPListener();
        } else {
            ReplaceXPListener(listeners);
        }
    }
}
