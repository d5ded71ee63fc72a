/*
 * Typed accessors over an Entitas entity in the UI context. Each component gets a getter, a
 * has-check and Add, Replace and Remove methods; these fill an instance obtained from
 * CreateComponent and hand it to the base entity under its UiComponentsLookup index. Data
 * components carry values such as item keys, rewards, popup texts and currency amounts, while
 * DropHereUi and HeroPopupUi are toggled through a bool property. Each listener component holds a
 * List of listener interfaces. The single-listener Add and Remove overloads edit that list in
 * place and then push it back through Replace, so the entity reports a change. Add needs the index
 * to be free; Replace works whether or not the component is present.
 */
using System.Collections.Generic;
using Game.Features.UI.Components;

/// <summary>
/// Every component on this entity is addressed by its UiComponentsLookup index. The getter, has-check,
/// Add, Replace and Remove of one component must all use the same index, because a mismatch makes
/// the cast in the getter fail at run time.
/// </summary>
public sealed class UiEntity : Entitas.Entity {

    /// <summary>
    /// The getter does no has-check and casts whatever sits at the index, so test
    /// hasAutoSelectedToUpgradeUi before reading itemKeys.
    /// </summary>
    public Game.Features.UI.Components.AutoSelectedToUpgradeUiComponent autoSelectedToUpgradeUi { get { return (Game.Features.UI.Components.AutoSelectedToUpgradeUiComponent)GetComponent(UiComponentsLookup.AutoSelectedToUpgradeUi); } }
    public bool hasAutoSelectedToUpgradeUi { get { return HasComponent(UiComponentsLookup.AutoSelectedToUpgradeUi); } }

    /// <summary>
    /// The array reference is stored as given, not copied, so later writes into the caller's array
    /// show through the component; nothing rejects a null or empty array.
    /// </summary>
    public void AddAutoSelectedToUpgradeUi(string[] newItemKeys) {
        var index = UiComponentsLookup.AutoSelectedToUpgradeUi;
        // CreateComponent may hand back an instance reused from this index's pool, so the field is
        // assigned here rather than left to its default.
        var component = CreateComponent<Game.Features.UI.Components.AutoSelectedToUpgradeUiComponent>(index);
        // This is set before AddComponent because the entity raises its add event inside that
        // call, and observers read the component at that moment.
        component.itemKeys = newItemKeys;
        // AddComponent throws if the index is already present. Use ReplaceAutoSelectedToUpgradeUi
        // when the component may already exist.
        AddComponent(index, component);
    }

    /// <summary>
    /// A new instance is built instead of editing the current one, so the entity sees a real
    /// replacement. If no component is present, Entitas ReplaceComponent adds it instead of
    /// throwing.
    /// </summary>
    public void ReplaceAutoSelectedToUpgradeUi(string[] newItemKeys) {
        var index = UiComponentsLookup.AutoSelectedToUpgradeUi;
        var component = CreateComponent<Game.Features.UI.Components.AutoSelectedToUpgradeUiComponent>(index);
        component.itemKeys = newItemKeys;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The removed instance goes back to this index's pool, and a later CreateComponent for the
    /// same index can hand it out again.
    /// </summary>
    public void RemoveAutoSelectedToUpgradeUi() {
        RemoveComponent(UiComponentsLookup.AutoSelectedToUpgradeUi);
    }

    /// <summary>
    /// value is the live listener list. Editing it directly rather than through the overloads below
    /// changes who is listening without any change being reported on the entity.
    /// </summary>
    public AutoSelectedToUpgradeUiListenerComponent autoSelectedToUpgradeUiListener { get { return (AutoSelectedToUpgradeUiListenerComponent)GetComponent(UiComponentsLookup.AutoSelectedToUpgradeUiListener); } }
    public bool hasAutoSelectedToUpgradeUiListener { get { return HasComponent(UiComponentsLookup.AutoSelectedToUpgradeUiListener); } }

    /// <summary>
    /// The list is stored as given and replaces nothing. To append one listener to a list that may
    /// already exist, use the single-listener overload instead.
    /// </summary>
    public void AddAutoSelectedToUpgradeUiListener(System.Collections.Generic.List<IAutoSelectedToUpgradeUiListener> newValue) {
        var index = UiComponentsLookup.AutoSelectedToUpgradeUiListener;
        var component = CreateComponent<AutoSelectedToUpgradeUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAutoSelectedToUpgradeUiListener(System.Collections.Generic.List<IAutoSelectedToUpgradeUiListener> newValue) {
        var index = UiComponentsLookup.AutoSelectedToUpgradeUiListener;
        var component = CreateComponent<AutoSelectedToUpgradeUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAutoSelectedToUpgradeUiListener() {
        RemoveComponent(UiComponentsLookup.AutoSelectedToUpgradeUiListener);
    }

    /// <summary>
    /// The stored list is reused when the component exists; otherwise an empty list is started.
    /// Either way the value is appended and Replace is called, which on first use adds the
    /// component. Duplicates are not checked, so adding listener A twice yields [A, A].
    /// </summary>
    public void AddAutoSelectedToUpgradeUiListener(IAutoSelectedToUpgradeUiListener value) {
        var list = hasAutoSelectedToUpgradeUiListener
            ? autoSelectedToUpgradeUiListener.value
            : new System.Collections.Generic.List<IAutoSelectedToUpgradeUiListener>();
        list.Add(value);
        // Replace runs even when the list was reused, so the change is reported; the new component
        // wraps the same list object that was just edited.
        ReplaceAutoSelectedToUpgradeUiListener(list);
    }

    /// <summary>
    /// Precondition: the listener component must be present, because the list is read through the
    /// getter with no has-check. List.Remove drops only the first match and leaves the list
    /// unchanged when value is not in it.
    /// </summary>
    public void RemoveAutoSelectedToUpgradeUiListener(IAutoSelectedToUpgradeUiListener value, bool removeComponentWhenEmpty = true) {
        var list = autoSelectedToUpgradeUiListener.value;
        list.Remove(value);
        // Worked case: [A] minus A leaves Count 0, so with the default flag the whole component is
        // removed. With removeComponentWhenEmpty false it stays holding an empty list. [A, A]
        // minus A leaves [A] and goes to Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAutoSelectedToUpgradeUiListener();
        } else {
            ReplaceAutoSelectedToUpgradeUiListener(list);
        }
    }

    /// <summary>
    /// Check hasBattleCompletedUi first; isWin and rewards are only meaningful while the component
    /// is present.
    /// </summary>
    public BattleCompletedUiComponent battleCompletedUi { get { return (BattleCompletedUiComponent)GetComponent(UiComponentsLookup.BattleCompletedUi); } }
    public bool hasBattleCompletedUi { get { return HasComponent(UiComponentsLookup.BattleCompletedUi); } }

    /// <summary>
    /// Both values are required together. RewardsData is stored by reference and nothing here
    /// checks it for null.
    /// </summary>
    public void AddBattleCompletedUi(bool newIsWin, RewardsData newRewards) {
        var index = UiComponentsLookup.BattleCompletedUi;
        var component = CreateComponent<BattleCompletedUiComponent>(index);
        component.isWin = newIsWin;
        component.rewards = newRewards;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace writes both fields, so to change only isWin, pass the current
    /// battleCompletedUi.rewards back in; otherwise the rewards are overwritten.
    /// </summary>
    public void ReplaceBattleCompletedUi(bool newIsWin, RewardsData newRewards) {
        var index = UiComponentsLookup.BattleCompletedUi;
        var component = CreateComponent<BattleCompletedUiComponent>(index);
        component.isWin = newIsWin;
        component.rewards = newRewards;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleCompletedUi() {
        RemoveComponent(UiComponentsLookup.BattleCompletedUi);
    }

    public BattleCompletedUiListenerComponent battleCompletedUiListener { get { return (BattleCompletedUiListenerComponent)GetComponent(UiComponentsLookup.BattleCompletedUiListener); } }
    public bool hasBattleCompletedUiListener { get { return HasComponent(UiComponentsLookup.BattleCompletedUiListener); } }

    /// <summary>
    /// The whole list is installed at once; AddComponent throws if a listener list is already
    /// present at this index.
    /// </summary>
    public void AddBattleCompletedUiListener(System.Collections.Generic.List<IBattleCompletedUiListener> newValue) {
        var index = UiComponentsLookup.BattleCompletedUiListener;
        var component = CreateComponent<BattleCompletedUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleCompletedUiListener(System.Collections.Generic.List<IBattleCompletedUiListener> newValue) {
        var index = UiComponentsLookup.BattleCompletedUiListener;
        var component = CreateComponent<BattleCompletedUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleCompletedUiListener() {
        RemoveComponent(UiComponentsLookup.BattleCompletedUiListener);
    }

    /// <summary>
    /// The first call creates the list and later calls extend it, so listeners stay in registration
    /// order.
    /// </summary>
    public void AddBattleCompletedUiListener(IBattleCompletedUiListener value) {
        var list = hasBattleCompletedUiListener
            ? battleCompletedUiListener.value
            : new System.Collections.Generic.List<IBattleCompletedUiListener>();
        list.Add(value);
        ReplaceBattleCompletedUiListener(list);
    }

    /// <summary>
    /// After the default flag has removed the component for an empty list, calling this again fails
    /// at the getter, because nothing is left at the index to read value from.
    /// </summary>
    public void RemoveBattleCompletedUiListener(IBattleCompletedUiListener value, bool removeComponentWhenEmpty = true) {
        var list = battleCompletedUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleCompletedUiListener();
        } else {
            ReplaceBattleCompletedUiListener(list);
        }
    }

    /// <summary>
    /// A single instance is shared by every UiEntity and is only a fallback when this index's pool
    /// is empty. The flag is expressed by presence at the index, and nothing here writes into the
    /// instance.
    /// </summary>
    static readonly DropHereUiComponent dropHereUiComponent = new DropHereUiComponent();

    public bool isDropHereUi {
        get { return HasComponent(UiComponentsLookup.DropHereUi); }
        set {
            // Comparing with the current presence first means setting true twice never reaches
            // AddComponent a second time, and setting false on an entity without the flag never
            // reaches RemoveComponent.
            if (value != isDropHereUi) {
                var index = UiComponentsLookup.DropHereUi;
                if (value) {
                    // An instance returned to the pool by an earlier removal is preferred. With a
                    // pool Count of 0 the shared static instance is used instead.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : dropHereUiComponent;

                    AddComponent(index, component);
                } else {
                    // Removing pushes the instance into this index's pool, where the next true
                    // assignment pops it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// value lists the IDropHereUiListener registrations and is separate from the removed-listener
    /// list below, which sits at another index.
    /// </summary>
    public DropHereUiListenerComponent dropHereUiListener { get { return (DropHereUiListenerComponent)GetComponent(UiComponentsLookup.DropHereUiListener); } }
    public bool hasDropHereUiListener { get { return HasComponent(UiComponentsLookup.DropHereUiListener); } }

    /// <summary>
    /// This installs a complete list. When a list may already exist, prefer
    /// ReplaceDropHereUiListener or the single-listener overload, because AddComponent throws on a
    /// present index.
    /// </summary>
    public void AddDropHereUiListener(System.Collections.Generic.List<IDropHereUiListener> newValue) {
        var index = UiComponentsLookup.DropHereUiListener;
        var component = CreateComponent<DropHereUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDropHereUiListener(System.Collections.Generic.List<IDropHereUiListener> newValue) {
        var index = UiComponentsLookup.DropHereUiListener;
        var component = CreateComponent<DropHereUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDropHereUiListener() {
        RemoveComponent(UiComponentsLookup.DropHereUiListener);
    }

    /// <summary>
    /// Registering here does not register with DropHereUiRemovedListener; a listener that needs
    /// both must be added to each list.
    /// </summary>
    public void AddDropHereUiListener(IDropHereUiListener value) {
        var list = hasDropHereUiListener
            ? dropHereUiListener.value
            : new System.Collections.Generic.List<IDropHereUiListener>();
        list.Add(value);
        ReplaceDropHereUiListener(list);
    }

    /// <summary>
    /// Example: with [A, B], removing B leaves [B removed, Count 1] = [A], so Replace keeps the
    /// component; removing A afterwards empties it and, by default, removes the component.
    /// </summary>
    public void RemoveDropHereUiListener(IDropHereUiListener value, bool removeComponentWhenEmpty = true) {
        var list = dropHereUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveDropHereUiListener();
        } else {
            ReplaceDropHereUiListener(list);
        }
    }

    /// <summary>
    /// This component stores IDropHereUiRemovedListener entries in its own List, independent of
    /// dropHereUiListener.
    /// </summary>
    public DropHereUiRemovedListenerComponent dropHereUiRemovedListener { get { return (DropHereUiRemovedListenerComponent)GetComponent(UiComponentsLookup.DropHereUiRemovedListener); } }
    public bool hasDropHereUiRemovedListener { get { return HasComponent(UiComponentsLookup.DropHereUiRemovedListener); } }

    /// <summary>
    /// The given list becomes the component's value as is, so the caller and the component share
    /// one list object afterwards.
    /// </summary>
    public void AddDropHereUiRemovedListener(System.Collections.Generic.List<IDropHereUiRemovedListener> newValue) {
        var index = UiComponentsLookup.DropHereUiRemovedListener;
        var component = CreateComponent<DropHereUiRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDropHereUiRemovedListener(System.Collections.Generic.List<IDropHereUiRemovedListener> newValue) {
        var index = UiComponentsLookup.DropHereUiRemovedListener;
        var component = CreateComponent<DropHereUiRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDropHereUiRemovedListener() {
        RemoveComponent(UiComponentsLookup.DropHereUiRemovedListener);
    }

    /// <summary>
    /// The stored list is reused when present, so every earlier registration is kept; a new list is
    /// created only on the first registration.
    /// </summary>
    public void AddDropHereUiRemovedListener(IDropHereUiRemovedListener value) {
        var list = hasDropHereUiRemovedListener
            ? dropHereUiRemovedListener.value
            : new System.Collections.Generic.List<IDropHereUiRemovedListener>();
        list.Add(value);
        ReplaceDropHereUiRemovedListener(list);
    }

    /// <summary>
    /// The has-check is the caller's job here. Passing removeComponentWhenEmpty false keeps an
    /// empty list in place, so a later single add reuses it instead of creating a new one.
    /// </summary>
    public void RemoveDropHereUiRemovedListener(IDropHereUiRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = dropHereUiRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveDropHereUiRemovedListener();
        } else {
            ReplaceDropHereUiRemovedListener(list);
        }
    }

    /// <summary>
    /// Read itemKey and itemElement only after hasEquipmentSelectUi is true; the getter casts
    /// without checking.
    /// </summary>
    public System.Linq.EquipmentSelectUiComponent equipmentSelectUi { get { return (System.Linq.EquipmentSelectUiComponent)GetComponent(UiComponentsLookup.EquipmentSelectUi); } }
    public bool hasEquipmentSelectUi { get { return HasComponent(UiComponentsLookup.EquipmentSelectUi); } }

    /// <summary>
    /// itemKey and itemElement are stored as given; neither a null key nor any int value for the
    /// element is rejected here.
    /// </summary>
    public void AddEquipmentSelectUi(string newItemKey, int newItemElement) {
        var index = UiComponentsLookup.EquipmentSelectUi;
        var component = CreateComponent<System.Linq.EquipmentSelectUiComponent>(index);
        component.itemKey = newItemKey;
        component.itemElement = newItemElement;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are always written, so ReplaceEquipmentSelectUi(key, 2) with an unchanged key
    /// still creates a new instance and a replace on the entity.
    /// </summary>
    public void ReplaceEquipmentSelectUi(string newItemKey, int newItemElement) {
        var index = UiComponentsLookup.EquipmentSelectUi;
        var component = CreateComponent<System.Linq.EquipmentSelectUiComponent>(index);
        component.itemKey = newItemKey;
        component.itemElement = newItemElement;
        ReplaceComponent(index, component);
    }

    public void RemoveEquipmentSelectUi() {
        RemoveComponent(UiComponentsLookup.EquipmentSelectUi);
    }

    /// <summary>
    /// value is the live List of IEquipmentSelectUiListener; reading it requires
    /// hasEquipmentSelectUiListener.
    /// </summary>
    public EquipmentSelectUiListenerComponent equipmentSelectUiListener { get { return (EquipmentSelectUiListenerComponent)GetComponent(UiComponentsLookup.EquipmentSelectUiListener); } }
    public bool hasEquipmentSelectUiListener { get { return HasComponent(UiComponentsLookup.EquipmentSelectUiListener); } }

    public void AddEquipmentSelectUiListener(System.Collections.Generic.List<IEquipmentSelectUiListener> newValue) {
        var index = UiComponentsLookup.EquipmentSelectUiListener;
        var component = CreateComponent<EquipmentSelectUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a different list discards the previous registrations held by this component,
    /// because only the new list is kept.
    /// </summary>
    public void ReplaceEquipmentSelectUiListener(System.Collections.Generic.List<IEquipmentSelectUiListener> newValue) {
        var index = UiComponentsLookup.EquipmentSelectUiListener;
        var component = CreateComponent<EquipmentSelectUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEquipmentSelectUiListener() {
        RemoveComponent(UiComponentsLookup.EquipmentSelectUiListener);
    }

    /// <summary>
    /// With no component yet, this creates the list and adds the component through Replace; with
    /// one present, it appends to the existing list.
    /// </summary>
    public void AddEquipmentSelectUiListener(IEquipmentSelectUiListener value) {
        var list = hasEquipmentSelectUiListener
            ? equipmentSelectUiListener.value
            : new System.Collections.Generic.List<IEquipmentSelectUiListener>();
        list.Add(value);
        ReplaceEquipmentSelectUiListener(list);
    }

    /// <summary>
    /// Removing a listener that was never added still runs Replace with an unchanged list, because
    /// List.Remove returns false without altering Count.
    /// </summary>
    public void RemoveEquipmentSelectUiListener(IEquipmentSelectUiListener value, bool removeComponentWhenEmpty = true) {
        var list = equipmentSelectUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveEquipmentSelectUiListener();
        } else {
            ReplaceEquipmentSelectUiListener(list);
        }
    }

    /// <summary>
    /// This list is kept apart from equipmentSelectUiListener at its own index, so the two sets of
    /// registrations never mix.
    /// </summary>
    public EquipmentSelectUiRemovedListenerComponent equipmentSelectUiRemovedListener { get { return (EquipmentSelectUiRemovedListenerComponent)GetComponent(UiComponentsLookup.EquipmentSelectUiRemovedListener); } }
    public bool hasEquipmentSelectUiRemovedListener { get { return HasComponent(UiComponentsLookup.EquipmentSelectUiRemovedListener); } }

    /// <summary>
    /// AddComponent throws if this index is already occupied; the single-listener overload avoids
    /// that by going through Replace.
    /// </summary>
    public void AddEquipmentSelectUiRemovedListener(System.Collections.Generic.List<IEquipmentSelectUiRemovedListener> newValue) {
        var index = UiComponentsLookup.EquipmentSelectUiRemovedListener;
        var component = CreateComponent<EquipmentSelectUiRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEquipmentSelectUiRemovedListener(System.Collections.Generic.List<IEquipmentSelectUiRemovedListener> newValue) {
        var index = UiComponentsLookup.EquipmentSelectUiRemovedListener;
        var component = CreateComponent<EquipmentSelectUiRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEquipmentSelectUiRemovedListener() {
        RemoveComponent(UiComponentsLookup.EquipmentSelectUiRemovedListener);
    }

    /// <summary>
    /// Listeners are appended without a duplicate check, so one listener registered twice appears
    /// twice and needs two removals.
    /// </summary>
    public void AddEquipmentSelectUiRemovedListener(IEquipmentSelectUiRemovedListener value) {
        var list = hasEquipmentSelectUiRemovedListener
            ? equipmentSelectUiRemovedListener.value
            : new System.Collections.Generic.List<IEquipmentSelectUiRemovedListener>();
        list.Add(value);
        ReplaceEquipmentSelectUiRemovedListener(list);
    }

    /// <summary>
    /// Example: [A] with removeComponentWhenEmpty false leaves an empty list in a still-present
    /// component, so hasEquipmentSelectUiRemovedListener stays true.
    /// </summary>
    public void RemoveEquipmentSelectUiRemovedListener(IEquipmentSelectUiRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = equipmentSelectUiRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveEquipmentSelectUiRemovedListener();
        } else {
            ReplaceEquipmentSelectUiRemovedListener(list);
        }
    }

    /// <summary>
    /// GenericPopup has no listener component in this class; check hasGenericPopup before reading
    /// the popup texts or callback.
    /// </summary>
    public GenericPopupComponent genericPopup { get { return (GenericPopupComponent)GetComponent(UiComponentsLookup.GenericPopup); } }
    public bool hasGenericPopup { get { return HasComponent(UiComponentsLookup.GenericPopup); } }

    /// <summary>
    /// onClose is only stored, not invoked here. Nothing checks any of the four arguments for null.
    /// </summary>
    public void AddGenericPopup(string newTitle, string newDescription, string newButtonText, System.Action newOnClose) {
        var index = UiComponentsLookup.GenericPopup;
        var component = CreateComponent<GenericPopupComponent>(index);
        component.title = newTitle;
        component.description = newDescription;
        component.buttonText = newButtonText;
        component.onClose = newOnClose;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace needs all four values, including the callback, so passing null for newOnClose drops
    /// any callback set earlier.
    /// </summary>
    public void ReplaceGenericPopup(string newTitle, string newDescription, string newButtonText, System.Action newOnClose) {
        var index = UiComponentsLookup.GenericPopup;
        var component = CreateComponent<GenericPopupComponent>(index);
        component.title = newTitle;
        component.description = newDescription;
        component.buttonText = newButtonText;
        component.onClose = newOnClose;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the popup component discards the stored onClose without calling it.
    /// </summary>
    public void RemoveGenericPopup() {
        RemoveComponent(UiComponentsLookup.GenericPopup);
    }

    /// <summary>
    /// This is the fallback instance for HeroPopupUi, shared by all entities and used only when
    /// that index's pool is empty.
    /// </summary>
    static readonly HeroPopupUiComponent heroPopupUiComponent = new HeroPopupUiComponent();

    /// <summary>
    /// This uses the same toggle as isDropHereUi but with its own index, pool and fallback
    /// instance, so the two flags are independent.
    /// </summary>
    public bool isHeroPopupUi {
        get { return HasComponent(UiComponentsLookup.HeroPopupUi); }
        set {
            // Assigning the value the entity already has does nothing, so repeated true or false
            // assignments are harmless.
            if (value != isHeroPopupUi) {
                var index = UiComponentsLookup.HeroPopupUi;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : heroPopupUiComponent;

                    // The entity raises its add event inside this call, after the instance has
                    // been chosen from the pool or the fallback.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// value lists IHeroPopupUiListener registrations; the getter needs hasHeroPopupUiListener to
    /// be true first.
    /// </summary>
    public HeroPopupUiListenerComponent heroPopupUiListener { get { return (HeroPopupUiListenerComponent)GetComponent(UiComponentsLookup.HeroPopupUiListener); } }
    public bool hasHeroPopupUiListener { get { return HasComponent(UiComponentsLookup.HeroPopupUiListener); } }

    public void AddHeroPopupUiListener(System.Collections.Generic.List<IHeroPopupUiListener> newValue) {
        var index = UiComponentsLookup.HeroPopupUiListener;
        var component = CreateComponent<HeroPopupUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceHeroPopupUiListener(System.Collections.Generic.List<IHeroPopupUiListener> newValue) {
        var index = UiComponentsLookup.HeroPopupUiListener;
        var component = CreateComponent<HeroPopupUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHeroPopupUiListener() {
        RemoveComponent(UiComponentsLookup.HeroPopupUiListener);
    }

    /// <summary>
    /// The first registration creates both the list and the component; later ones extend the same
    /// list and reissue Replace.
    /// </summary>
    public void AddHeroPopupUiListener(IHeroPopupUiListener value) {
        var list = hasHeroPopupUiListener
            ? heroPopupUiListener.value
            : new System.Collections.Generic.List<IHeroPopupUiListener>();
        list.Add(value);
        ReplaceHeroPopupUiListener(list);
    }

    /// <summary>
    /// Precondition: at least one listener must have been added before and the component not yet
    /// removed; otherwise reading value fails.
    /// </summary>
    public void RemoveHeroPopupUiListener(IHeroPopupUiListener value, bool removeComponentWhenEmpty = true) {
        var list = heroPopupUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveHeroPopupUiListener();
        } else {
            ReplaceHeroPopupUiListener(list);
        }
    }

    /// <summary>
    /// Read gold, meat and token only while hasLevelUpUi is true.
    /// </summary>
    public LevelUpUiComponent levelUpUi { get { return (LevelUpUiComponent)GetComponent(UiComponentsLookup.LevelUpUi); } }
    public bool hasLevelUpUi { get { return HasComponent(UiComponentsLookup.LevelUpUi); } }

    /// <summary>
    /// gold is a long while meat and token are int, so gold may exceed int range but the other two
    /// must fit in an int.
    /// </summary>
    public void AddLevelUpUi(long newGold, int newMeat, int newToken) {
        var index = UiComponentsLookup.LevelUpUi;
        var component = CreateComponent<LevelUpUiComponent>(index);
        component.gold = newGold;
        component.meat = newMeat;
        component.token = newToken;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three amounts are overwritten on replace; to change one, pass the current values of the
    /// others from levelUpUi.
    /// </summary>
    public void ReplaceLevelUpUi(long newGold, int newMeat, int newToken) {
        var index = UiComponentsLookup.LevelUpUi;
        var component = CreateComponent<LevelUpUiComponent>(index);
        component.gold = newGold;
        component.meat = newMeat;
        component.token = newToken;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelUpUi() {
        RemoveComponent(UiComponentsLookup.LevelUpUi);
    }

    /// <summary>
    /// value holds ILevelUpUiListener registrations in the order they were added.
    /// </summary>
    public LevelUpUiListenerComponent levelUpUiListener { get { return (LevelUpUiListenerComponent)GetComponent(UiComponentsLookup.LevelUpUiListener); } }
    public bool hasLevelUpUiListener { get { return HasComponent(UiComponentsLookup.LevelUpUiListener); } }

    public void AddLevelUpUiListener(System.Collections.Generic.List<ILevelUpUiListener> newValue) {
        var index = UiComponentsLookup.LevelUpUiListener;
        var component = CreateComponent<LevelUpUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLevelUpUiListener(System.Collections.Generic.List<ILevelUpUiListener> newValue) {
        var index = UiComponentsLookup.LevelUpUiListener;
        var component = CreateComponent<LevelUpUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelUpUiListener() {
        RemoveComponent(UiComponentsLookup.LevelUpUiListener);
    }

    /// <summary>
    /// A listener added here stays registered until removed, even if the list is later handed over
    /// by reference and edited elsewhere.
    /// </summary>
    public void AddLevelUpUiListener(ILevelUpUiListener value) {
        var list = hasLevelUpUiListener
            ? levelUpUiListener.value
            : new System.Collections.Generic.List<ILevelUpUiListener>();
        list.Add(value);
        ReplaceLevelUpUiListener(list);
    }

    /// <summary>
    /// When removeComponentWhenEmpty is true and the last listener goes, RemoveLevelUpUiListener
    /// removes the whole component rather than leaving an empty list.
    /// </summary>
    public void RemoveLevelUpUiListener(ILevelUpUiListener value, bool removeComponentWhenEmpty = true) {
        var list = levelUpUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveLevelUpUiListener();
        } else {
            ReplaceLevelUpUiListener(list);
        }
    }

    /// <summary>
    /// heart is the only value carried; check hasNewArenaUi before reading it.
    /// </summary>
    public NewArenaUiComponent newArenaUi { get { return (NewArenaUiComponent)GetComponent(UiComponentsLookup.NewArenaUi); } }
    public bool hasNewArenaUi { get { return HasComponent(UiComponentsLookup.NewArenaUi); } }

    /// <summary>
    /// heart is stored as given, and nothing limits it to positive values.
    /// </summary>
    public void AddNewArenaUi(int newHeart) {
        var index = UiComponentsLookup.NewArenaUi;
        var component = CreateComponent<NewArenaUiComponent>(index);
        component.heart = newHeart;
        AddComponent(index, component);
    }

    /// <summary>
    /// With no NewArenaUi present this adds one, so it can stand in for AddNewArenaUi when presence
    /// is unknown.
    /// </summary>
    public void ReplaceNewArenaUi(int newHeart) {
        var index = UiComponentsLookup.NewArenaUi;
        var component = CreateComponent<NewArenaUiComponent>(index);
        component.heart = newHeart;
        ReplaceComponent(index, component);
    }

    public void RemoveNewArenaUi() {
        RemoveComponent(UiComponentsLookup.NewArenaUi);
    }

    /// <summary>
    /// value is the live List of INewArenaUiListener entries for this entity.
    /// </summary>
    public NewArenaUiListenerComponent newArenaUiListener { get { return (NewArenaUiListenerComponent)GetComponent(UiComponentsLookup.NewArenaUiListener); } }
    public bool hasNewArenaUiListener { get { return HasComponent(UiComponentsLookup.NewArenaUiListener); } }

    public void AddNewArenaUiListener(System.Collections.Generic.List<INewArenaUiListener> newValue) {
        var index = UiComponentsLookup.NewArenaUiListener;
        var component = CreateComponent<NewArenaUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNewArenaUiListener(System.Collections.Generic.List<INewArenaUiListener> newValue) {
        var index = UiComponentsLookup.NewArenaUiListener;
        var component = CreateComponent<NewArenaUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNewArenaUiListener() {
        RemoveComponent(UiComponentsLookup.NewArenaUiListener);
    }

    /// <summary>
    /// Append-then-Replace: the list grows in place and the entity is told of the change through a
    /// fresh component wrapping that same list.
    /// </summary>
    public void AddNewArenaUiListener(INewArenaUiListener value) {
        var list = hasNewArenaUiListener
            ? newArenaUiListener.value
            : new System.Collections.Generic.List<INewArenaUiListener>();
        list.Add(value);
        ReplaceNewArenaUiListener(list);
    }

    /// <summary>
    /// Example: [A, B, A] minus A leaves [B, A], because List.Remove takes only the first match,
    /// and the component is replaced rather than removed.
    /// </summary>
    public void RemoveNewArenaUiListener(INewArenaUiListener value, bool removeComponentWhenEmpty = true) {
        var list = newArenaUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveNewArenaUiListener();
        } else {
            ReplaceNewArenaUiListener(list);
        }
    }

    /// <summary>
    /// itemKey and isSelected travel together; read them only when hasSelectItemToUpgradeUi is
    /// true.
    /// </summary>
    public Game.Features.UI.Components.SelectItemToUpgradeUiComponent selectItemToUpgradeUi { get { return (Game.Features.UI.Components.SelectItemToUpgradeUiComponent)GetComponent(UiComponentsLookup.SelectItemToUpgradeUi); } }
    public bool hasSelectItemToUpgradeUi { get { return HasComponent(UiComponentsLookup.SelectItemToUpgradeUi); } }

    /// <summary>
    /// isSelected is a plain bool field on a data component, unlike the flag properties that
    /// express state by presence at an index.
    /// </summary>
    public void AddSelectItemToUpgradeUi(string newItemKey, bool newIsSelected) {
        var index = UiComponentsLookup.SelectItemToUpgradeUi;
        var component = CreateComponent<Game.Features.UI.Components.SelectItemToUpgradeUiComponent>(index);
        component.itemKey = newItemKey;
        component.isSelected = newIsSelected;
        AddComponent(index, component);
    }

    /// <summary>
    /// Toggling selection for the same item, for example (key, true) then (key, false), still
    /// produces a new component instance and a replace on the entity.
    /// </summary>
    public void ReplaceSelectItemToUpgradeUi(string newItemKey, bool newIsSelected) {
        var index = UiComponentsLookup.SelectItemToUpgradeUi;
        var component = CreateComponent<Game.Features.UI.Components.SelectItemToUpgradeUiComponent>(index);
        component.itemKey = newItemKey;
        component.isSelected = newIsSelected;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectItemToUpgradeUi() {
        RemoveComponent(UiComponentsLookup.SelectItemToUpgradeUi);
    }

    /// <summary>
    /// value lists ISelectItemToUpgradeUiListener entries; the getter performs no has-check.
    /// </summary>
    public SelectItemToUpgradeUiListenerComponent selectItemToUpgradeUiListener { get { return (SelectItemToUpgradeUiListenerComponent)GetComponent(UiComponentsLookup.SelectItemToUpgradeUiListener); } }
    public bool hasSelectItemToUpgradeUiListener { get { return HasComponent(UiComponentsLookup.SelectItemToUpgradeUiListener); } }

    public void AddSelectItemToUpgradeUiListener(System.Collections.Generic.List<ISelectItemToUpgradeUiListener> newValue) {
        var index = UiComponentsLookup.SelectItemToUpgradeUiListener;
        var component = CreateComponent<SelectItemToUpgradeUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSelectItemToUpgradeUiListener(System.Collections.Generic.List<ISelectItemToUpgradeUiListener> newValue) {
        var index = UiComponentsLookup.SelectItemToUpgradeUiListener;
        var component = CreateComponent<SelectItemToUpgradeUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectItemToUpgradeUiListener() {
        RemoveComponent(UiComponentsLookup.SelectItemToUpgradeUiListener);
    }

    /// <summary>
    /// No duplicate check is made, so guard against registering the same listener twice if a single
    /// call per change is expected.
    /// </summary>
    public void AddSelectItemToUpgradeUiListener(ISelectItemToUpgradeUiListener value) {
        var list = hasSelectItemToUpgradeUiListener
            ? selectItemToUpgradeUiListener.value
            : new System.Collections.Generic.List<ISelectItemToUpgradeUiListener>();
        list.Add(value);
        ReplaceSelectItemToUpgradeUiListener(list);
    }

    /// <summary>
    /// If the default flag removed the component, a later single-listener add starts again with a
    /// new empty list.
    /// </summary>
    public void RemoveSelectItemToUpgradeUiListener(ISelectItemToUpgradeUiListener value, bool removeComponentWhenEmpty = true) {
        var list = selectItemToUpgradeUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveSelectItemToUpgradeUiListener();
        } else {
            ReplaceSelectItemToUpgradeUiListener(list);
        }
    }

    /// <summary>
    /// itemKey is the only value; the cast assumes the slot at SelectItemUi holds this component
    /// type.
    /// </summary>
    public System.Linq.SelectItemUiComponent selectItemUi { get { return (System.Linq.SelectItemUiComponent)GetComponent(UiComponentsLookup.SelectItemUi); } }
    public bool hasSelectItemUi { get { return HasComponent(UiComponentsLookup.SelectItemUi); } }

    /// <summary>
    /// The key is stored as given; null or empty strings are not rejected here.
    /// </summary>
    public void AddSelectItemUi(string newItemKey) {
        var index = UiComponentsLookup.SelectItemUi;
        var component = CreateComponent<System.Linq.SelectItemUiComponent>(index);
        component.itemKey = newItemKey;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same key still creates a new instance and reports a replace, since no
    /// equality check is made.
    /// </summary>
    public void ReplaceSelectItemUi(string newItemKey) {
        var index = UiComponentsLookup.SelectItemUi;
        var component = CreateComponent<System.Linq.SelectItemUiComponent>(index);
        component.itemKey = newItemKey;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectItemUi() {
        RemoveComponent(UiComponentsLookup.SelectItemUi);
    }

    /// <summary>
    /// value is the live ISelectItemUiListener list; edits made through it directly report no
    /// change on the entity.
    /// </summary>
    public SelectItemUiListenerComponent selectItemUiListener { get { return (SelectItemUiListenerComponent)GetComponent(UiComponentsLookup.SelectItemUiListener); } }
    public bool hasSelectItemUiListener { get { return HasComponent(UiComponentsLookup.SelectItemUiListener); } }

    public void AddSelectItemUiListener(System.Collections.Generic.List<ISelectItemUiListener> newValue) {
        var index = UiComponentsLookup.SelectItemUiListener;
        var component = CreateComponent<SelectItemUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSelectItemUiListener(System.Collections.Generic.List<ISelectItemUiListener> newValue) {
        var index = UiComponentsLookup.SelectItemUiListener;
        var component = CreateComponent<SelectItemUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectItemUiListener() {
        RemoveComponent(UiComponentsLookup.SelectItemUiListener);
    }

    /// <summary>
    /// The list is reused when the component is present, so earlier registrations are kept and the
    /// new one goes to the end.
    /// </summary>
    public void AddSelectItemUiListener(ISelectItemUiListener value) {
        var list = hasSelectItemUiListener
            ? selectItemUiListener.value
            : new System.Collections.Generic.List<ISelectItemUiListener>();
        list.Add(value);
        ReplaceSelectItemUiListener(list);
    }

    /// <summary>
    /// Needs hasSelectItemUiListener to be true. With the flag false, an emptied list is kept and
    /// the component remains present.
    /// </summary>
    public void RemoveSelectItemUiListener(ISelectItemUiListener value, bool removeComponentWhenEmpty = true) {
        var list = selectItemUiListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveSelectItemUiListener();
        } else {
            ReplaceSelectItemUiListener(list);
        }
    }

    /// <summary>
    /// unitType is the only field; test hasUpgradePopupUi before reading it.
    /// </summary>
    public Game.Features.UI.Components.UpgradePopupUiComponent upgradePopupUi { get { return (Game.Features.UI.Components.UpgradePopupUiComponent)GetComponent(UiComponentsLookup.UpgradePopupUi); } }
    public bool hasUpgradePopupUi { get { return HasComponent(UiComponentsLookup.UpgradePopupUi); } }

    /// <summary>
    /// unitType is a string stored as given; AddComponent throws if an UpgradePopupUi is already on
    /// the entity.
    /// </summary>
    public void AddUpgradePopupUi(string newUnitType) {
        var index = UiComponentsLookup.UpgradePopupUi;
        var component = CreateComponent<Game.Features.UI.Components.UpgradePopupUiComponent>(index);
        component.unitType = newUnitType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds the component when none is present, so it works whether or not the popup is
    /// already set.
    /// </summary>
    public void ReplaceUpgradePopupUi(string newUnitType) {
        var index = UiComponentsLookup.UpgradePopupUi;
        var component = CreateComponent<Game.Features.UI.Components.UpgradePopupUiComponent>(index);
        component.unitType = newUnitType;
        ReplaceComponent(index, component);
    }

    public void RemoveUpgradePopupUi() {
        RemoveComponent(UiComponentsLookup.UpgradePopupUi);
    }

    /// <summary>
    /// value holds IUpgradePopupUiListener entries in registration order.
    /// </summary>
    public UpgradePopupUiListenerComponent upgradePopupUiListener { get { return (UpgradePopupUiListenerComponent)GetComponent(UiComponentsLookup.UpgradePopupUiListener); } }
    public bool hasUpgradePopupUiListener { get { return HasComponent(UiComponentsLookup.UpgradePopupUiListener); } }

    public void AddUpgradePopupUiListener(System.Collections.Generic.List<IUpgradePopupUiListener> newValue) {
        var index = UiComponentsLookup.UpgradePopupUiListener;
        var component = CreateComponent<UpgradePopupUiListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUpgradePopupUiListener(System.Collections.Generic.List<IUpgradePopupUiListener> newValue) {
        var index = UiComponentsLookup.UpgradePopupUiListener;
        var component = CreateComponent<UpgradePopupUiListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUpgradePopupUiListener() {
        RemoveComponent(UiComponentsLookup.UpgradePopupUiListener);
    }

    /// <summary>
    /// The first call creates the list and component; later calls append and reissue Replace, which
    /// wraps the same list in a new component.
    /// </summary>
    public void AddUpgradePopupUiListener(IUpgradePopupUiListener value) {
        var list = hasUpgradePopupUiListener
            ? upgradePopupUiListener.value
            : new System.Collections.Generic.List<IUpgradePopupUiListener>();
        list.Add(value);
        ReplaceUpgradePopupUiListener(list);
    }

    /// <summary>
    /// Precondition: the listener component must exist; List.Remove ignores a listener that is not
    /// in the list.
    /// </summary>
    public void RemoveUpgradePopupUiListener(IUpgradePopupUiListener value, bool removeComponentWhenEmpty = true) {
        var list = upgradePopupUiListener.value;
        list.Remove(value);
        // Example: [A] minus A gives Count 0 and, by default, removes the component; [A, B] minus
        // A gives [B] and keeps it through Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveUpgradePopupUiListener();
        } else {
            ReplaceUpgradePopupUiListener(list);
        }
    }
}
