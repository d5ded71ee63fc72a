public sealed partial class GameEntity : Entitas.Entity, IBarrackEntity, IFarmEntity, IHeroEntity, IIdEntity, IPrefabEntity, IStationaryEntity, ISummonerEntity
{
    /// <summary>
    /// Replace works whether or not the entity already has this component: it attaches it when
    /// absent and swaps it when present. The stored value is a reference to another GameEntity, not
    /// a copy, so later changes to that entity are seen through it.
    /// </summary>
    public void ReplaceBattleGroupMember(GameEntity newGroupEntity) {
        var index = GameComponentsLookup.BattleGroupMember;
        // CreateComponent takes an instance from this index's component pool when one is there, so
        // the only field is written before the component is attached. Otherwise a recycled
        // instance would keep the group of whichever entity used it last.
        var component = CreateComponent<BrataRen.RaidNation.BattleGroupMemberComponent>(index);
        component.groupEntity = newGroupEntity;
        ReplaceComponent(index, component);
    }
    /// <summary>
    /// Entitas throws from RemoveComponent when the entity lacks the component, so callers that are
    /// unsure should check presence first.
    /// </summary>
    public void RemoveBattleGroupMember() {
        RemoveComponent(GameComponentsLookup.BattleGroupMember);
    }

    /// <summary>
    /// The getter casts the component stored at the BattleInfo slot. Entitas's GetComponent fails
    /// when the slot is empty, so read this only after hasBattleInfo returns true.
    /// </summary>
    public BrataRen.RaidNation.Battle.BattleInfoComponent battleInfo { get { return (BrataRen.RaidNation.Battle.BattleInfoComponent)GetComponent(GameComponentsLookup.BattleInfo); } }
    public bool hasBattleInfo { get { return HasComponent(GameComponentsLookup.BattleInfo); } }
    /// <summary>
    /// Add is for an entity that does not yet hold BattleInfo. Entitas's AddComponent throws if the
    /// slot is already filled, and ReplaceBattleInfo is the call for that case. All four fields are
    /// assigned because the instance may come from the pool carrying an earlier battle's names,
    /// armies and start time.
    /// </summary>
    public void AddBattleInfo(string newOpponentName, string newUserArmy, string newOpponentArmy, float newBattleStartTime) {
        var index = GameComponentsLookup.BattleInfo;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleInfoComponent>(index);
        component.opponentName = newOpponentName;
        component.userArmy = newUserArmy;
        component.opponentArmy = newOpponentArmy;
        // The start time is a float taken as given. Its clock and units are set by the caller, and
        // nothing here checks it.
        component.battleStartTime = newBattleStartTime;
        AddComponent(index, component);
    }
    /// <summary>
    /// For example, calling this on an entity that already has BattleInfo builds a fresh instance
    /// with the new opponent name, both army strings and the start time, then swaps it in. Calling
    /// it on an entity without the component simply attaches it, so this call never hits the
    /// already-present error.
    /// </summary>
    public void ReplaceBattleInfo(string newOpponentName, string newUserArmy, string newOpponentArmy, float newBattleStartTime) {
        var index = GameComponentsLookup.BattleInfo;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleInfoComponent>(index);
        component.opponentName = newOpponentName;
        component.userArmy = newUserArmy;
        component.opponentArmy = newOpponentArmy;
        component.battleStartTime = newBattleStartTime;
        ReplaceComponent(index, component);
    }
    public void RemoveBattleInfo() {
        RemoveComponent(GameComponentsLookup.BattleInfo);
    }

    /// <summary>
    /// This holds a single int under the BattleNumber slot. No range is enforced here, so zero and
    /// negative values are stored as passed.
    /// </summary>
    public BrataRen.RaidNation.Battle.BattleNumberComponent battleNumber { get { return (BrataRen.RaidNation.Battle.BattleNumberComponent)GetComponent(GameComponentsLookup.BattleNumber); } }
    public bool hasBattleNumber { get { return HasComponent(GameComponentsLookup.BattleNumber); } }
    /// <summary>
    /// This throws in AddComponent if the entity already has a BattleNumber. Use
    /// ReplaceBattleNumber to change the value on an entity that has one.
    /// </summary>
    public void AddBattleNumber(int newValue) {
        var index = GameComponentsLookup.BattleNumber;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleNumberComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }
    /// <summary>
    /// A read-modify-write such as advancing the number is left to the caller: read
    /// battleNumber.value, compute, then pass the result here. For example, 3 read and 4 passed
    /// leaves value 4.
    /// </summary>
    public void ReplaceBattleNumber(int newValue) {
        var index = GameComponentsLookup.BattleNumber;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleNumberComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }
    public void RemoveBattleNumber() {
        RemoveComponent(GameComponentsLookup.BattleNumber);
    }

    /// <summary>
    /// This wraps one BattleSessionData value under the BattleSession slot. Whether that value is
    /// shared or copied depends on BattleSessionData's own declaration.
    /// </summary>
    public BrataRen.RaidNation.Battle.BattleSessionComponent battleSession { get { return (BrataRen.RaidNation.Battle.BattleSessionComponent)GetComponent(GameComponentsLookup.BattleSession); } }
    public bool hasBattleSession { get { return HasComponent(GameComponentsLookup.BattleSession); } }
    /// <summary>
    /// The data is assigned before AddComponent so the component is complete when it is attached.
    /// This throws if the entity already has a BattleSession.
    /// </summary>
    public void AddBattleSession(BrataRen.RaidNation.Battle.BattleSessionData newData) {
        var index = GameComponentsLookup.BattleSession;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleSessionComponent>(index);
        component.data = newData;
        AddComponent(index, component);
    }
    /// <summary>
    /// This attaches or swaps the session in one call, so an entity can be given new session data
    /// without first removing the old component.
    /// </summary>
    public void ReplaceBattleSession(BrataRen.RaidNation.Battle.BattleSessionData newData) {
        var index = GameComponentsLookup.BattleSession;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleSessionComponent>(index);
        component.data = newData;
        ReplaceComponent(index, component);
    }
    public void RemoveBattleSession() {
        RemoveComponent(GameComponentsLookup.BattleSession);
    }

    /// <summary>
    /// This holds one float timer. Nothing here counts it down; any change has to go through
    /// ReplaceBattleStartCountdown.
    /// </summary>
    public BrataRen.RaidNation.Battle.BattleStartCountdown battleStartCountdown { get { return (BrataRen.RaidNation.Battle.BattleStartCountdown)GetComponent(GameComponentsLookup.BattleStartCountdown); } }
    public bool hasBattleStartCountdown { get { return HasComponent(GameComponentsLookup.BattleStartCountdown); } }
    /// <summary>
    /// The timer is stored as passed. Zero or negative values are not rejected here, and adding
    /// twice throws in AddComponent.
    /// </summary>
    public void AddBattleStartCountdown(float newTimer) {
        var index = GameComponentsLookup.BattleStartCountdown;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleStartCountdown>(index);
        component.timer = newTimer;
        AddComponent(index, component);
    }
    /// <summary>
    /// For example, a caller that lowers the timer from 3.0 to 2.5 reads
    /// battleStartCountdown.timer, subtracts, and passes 2.5 here. A new pooled instance carries
    /// the value, and the old one is swapped out.
    /// </summary>
    public void ReplaceBattleStartCountdown(float newTimer) {
        var index = GameComponentsLookup.BattleStartCountdown;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BattleStartCountdown>(index);
        component.timer = newTimer;
        ReplaceComponent(index, component);
    }
    /// <summary>
    /// This throws if no countdown is attached, so check hasBattleStartCountdown first when unsure.
    /// </summary>
    public void RemoveBattleStartCountdown() {
        RemoveComponent(GameComponentsLookup.BattleStartCountdown);
    }

    /// <summary>
    /// The listener component keeps a List of IBattleStartCountdownListener objects under its own
    /// slot, separate from the countdown component it refers to.
    /// </summary>
    public BattleStartCountdownListenerComponent battleStartCountdownListener { get { return (BattleStartCountdownListenerComponent)GetComponent(GameComponentsLookup.BattleStartCountdownListener); } }
    public bool hasBattleStartCountdownListener { get { return HasComponent(GameComponentsLookup.BattleStartCountdownListener); } }

    /// <summary>
    /// The list is stored by reference, not copied. Later Add or Remove calls on the caller's list
    /// change the component's contents without a Replace.
    /// </summary>
    public void AddBattleStartCountdownListener(System.Collections.Generic.List<IBattleStartCountdownListener> newValue) {
        var index = GameComponentsLookup.BattleStartCountdownListener;
        // This overload creates the component through the non-generic CreateComponent with an
        // explicit type and casts the result. Like the generic form, it can hand back a pooled
        // instance, which is why value is always overwritten.
        var component = (BattleStartCountdownListenerComponent)CreateComponent(index, typeof(BattleStartCountdownListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace attaches or swaps the whole listener list. The single-listener overloads below
    /// funnel into this, so they never hit the already-present error.
    /// </summary>
    public void ReplaceBattleStartCountdownListener(System.Collections.Generic.List<IBattleStartCountdownListener> newValue) {
        var index = GameComponentsLookup.BattleStartCountdownListener;
        var component = (BattleStartCountdownListenerComponent)CreateComponent(index, typeof(BattleStartCountdownListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This drops the whole listener list at once, no matter how many listeners it holds, and
    /// throws if none is attached.
    /// </summary>
    public void RemoveBattleStartCountdownListener() {
        RemoveComponent(GameComponentsLookup.BattleStartCountdownListener);
    }

    /// <summary>
    /// This reuses the existing list when there is one and otherwise starts a new one. For example,
    /// adding a to an entity with no listener component creates [a] and attaches it; adding b then
    /// gives [a, b] in the same List object.
    /// </summary>
    public void AddBattleStartCountdownListener(IBattleStartCountdownListener value) {
        var listeners = hasBattleStartCountdownListener
            ? battleStartCountdownListener.value
            : new System.Collections.Generic.List<IBattleStartCountdownListener>();
        // The same listener can be added twice, since List.Add does not check for duplicates, and
        // it is then held twice.
        listeners.Add(value);
        // The list is mutated in place and then passed to Replace. That way the change goes
        // through ReplaceComponent, and the first add attaches the component instead of throwing.
        ReplaceBattleStartCountdownListener(listeners);
    }

    /// <summary>
    /// The precondition is that the listener component is present: the first line reads
    /// battleStartCountdownListener without a has-check. From [a, b], removing a leaves [b] and
    /// replaces; removing b empties the list and removes the component.
    /// </summary>
    public void RemoveBattleStartCountdownListener(IBattleStartCountdownListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleStartCountdownListener.value;
        // List.Remove deletes only the first match and returns false when the value is absent.
        // Even then, the code below still replaces the component, or removes it if the list is
        // empty.
        listeners.Remove(value);
        // With removeComponentWhenEmpty set to false, an empty list stays attached, so
        // hasBattleStartCountdownListener remains true with zero listeners.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleStartCountdownListener();
        } else {
            ReplaceBattleStartCountdownListener(listeners);
        }
    }

    /// <summary>
    /// This is the removed-event counterpart, a separate slot with its own listener list, managed
    /// exactly like the countdown listener list above.
    /// </summary>
    public BattleStartCountdownRemovedListenerComponent battleStartCountdownRemovedListener { get { return (BattleStartCountdownRemovedListenerComponent)GetComponent(GameComponentsLookup.BattleStartCountdownRemovedListener); } }
    public bool hasBattleStartCountdownRemovedListener { get { return HasComponent(GameComponentsLookup.BattleStartCountdownRemovedListener); } }

    /// <summary>
    /// The caller's list is stored by reference. This throws if a removed-listener component is
    /// already attached.
    /// </summary>
    public void AddBattleStartCountdownRemovedListener(System.Collections.Generic.List<IBattleStartCountdownRemovedListener> newValue) {
        var index = GameComponentsLookup.BattleStartCountdownRemovedListener;
        var component = (BattleStartCountdownRemovedListenerComponent)CreateComponent(index, typeof(BattleStartCountdownRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleStartCountdownRemovedListener(System.Collections.Generic.List<IBattleStartCountdownRemovedListener> newValue) {
        var index = GameComponentsLookup.BattleStartCountdownRemovedListener;
        var component = (BattleStartCountdownRemovedListenerComponent)CreateComponent(index, typeof(BattleStartCountdownRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleStartCountdownRemovedListener() {
        RemoveComponent(GameComponentsLookup.BattleStartCountdownRemovedListener);
    }

    /// <summary>
    /// This creates the list on first use and appends to it afterwards. Duplicates are kept, since
    /// there is no containment check before Add.
    /// </summary>
    public void AddBattleStartCountdownRemovedListener(IBattleStartCountdownRemovedListener value) {
        var listeners = hasBattleStartCountdownRemovedListener
            ? battleStartCountdownRemovedListener.value
            : new System.Collections.Generic.List<IBattleStartCountdownRemovedListener>();
        listeners.Add(value);
        ReplaceBattleStartCountdownRemovedListener(listeners);
    }

    /// <summary>
    /// This reads the existing component unconditionally, so it must only run while one is
    /// attached. Once the last listener is gone, the component is removed unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleStartCountdownRemovedListener(IBattleStartCountdownRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleStartCountdownRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleStartCountdownRemovedListener();
        } else {
            ReplaceBattleStartCountdownRemovedListener(listeners);
        }
    }

    /// <summary>
    /// BlockAttacking carries an int count. The accessors only store it; any increment or decrement
    /// must be done by reading count and passing the new value to ReplaceBlockAttacking.
    /// </summary>
    public BrataRen.RaidNation.Battle.BlockAttackingComponent blockAttacking { get { return (BrataRen.RaidNation.Battle.BlockAttackingComponent)GetComponent(GameComponentsLookup.BlockAttacking); } }
    public bool hasBlockAttacking { get { return HasComponent(GameComponentsLookup.BlockAttacking); } }
    /// <summary>
    /// The count is assigned before attaching, since a pooled instance may hold an old count. This
    /// throws if the entity already has BlockAttacking.
    /// </summary>
    public void AddBlockAttacking(int newCount) {
        var index = GameComponentsLookup.BlockAttacking;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BlockAttackingComponent>(index);
        component.count = newCount;
        AddComponent(index, component);
    }
    /// <summary>
    /// For example, a caller moving the count from 1 to 2 reads blockAttacking.count and passes 2
    /// here. Negative values are not rejected.
    /// </summary>
    public void ReplaceBlockAttacking(int newCount) {
        var index = GameComponentsLookup.BlockAttacking;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BlockAttackingComponent>(index);
        component.count = newCount;
        ReplaceComponent(index, component);
    }
    public void RemoveBlockAttacking() {
        RemoveComponent(GameComponentsLookup.BlockAttacking);
    }

    /// <summary>
    /// BlockMovement follows the same shape as BlockAttacking, with its own int count and its own
    /// slot, so the two counts are independent.
    /// </summary>
    public BrataRen.RaidNation.Battle.BlockMovementComponent blockMovement { get { return (BrataRen.RaidNation.Battle.BlockMovementComponent)GetComponent(GameComponentsLookup.BlockMovement); } }
    public bool hasBlockMovement { get { return HasComponent(GameComponentsLookup.BlockMovement); } }
    public void AddBlockMovement(int newCount) {
        var index = GameComponentsLookup.BlockMovement;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BlockMovementComponent>(index);
        component.count = newCount;
        AddComponent(index, component);
    }
    /// <summary>
    /// This attaches or swaps in one step. It is the usual way to change the count on an entity
    /// that may or may not already have the component.
    /// </summary>
    public void ReplaceBlockMovement(int newCount) {
        var index = GameComponentsLookup.BlockMovement;
        var component = CreateComponent<BrataRen.RaidNation.Battle.BlockMovementComponent>(index);
        component.count = newCount;
        ReplaceComponent(index, component);
    }
    public void RemoveBlockMovement() {
        RemoveComponent(GameComponentsLookup.BlockMovement);
    }

    /// <summary>
    /// Building stores one int position. No bounds are checked here, so any int, including negative
    /// values, is accepted.
    /// </summary>
    public BuildingComponent building { get { return (BuildingComponent)GetComponent(GameComponentsLookup.Building); } }
    public bool hasBuilding { get { return HasComponent(GameComponentsLookup.Building); } }
    public void AddBuilding(int newPosition) {
        var index = GameComponentsLookup.Building;
        var component = CreateComponent<BuildingComponent>(index);
        component.position = newPosition;
        AddComponent(index, component);
    }
    /// <summary>
    /// To move a building, pass the new position here. The old component instance is swapped out
    /// rather than edited, so replace-side events see the change.
    /// </summary>
    public void ReplaceBuilding(int newPosition) {
        var index = GameComponentsLookup.Building;
        var component = CreateComponent<BuildingComponent>(index);
        component.position = newPosition;
        ReplaceComponent(index, component);
    }
    public void RemoveBuilding() {
        RemoveComponent(GameComponentsLookup.Building);
    }

    /// <summary>
    /// The building listener list lives in its own slot, alongside Building, and is managed the
    /// same way as the other listener lists in this class.
    /// </summary>
    public BuildingListenerComponent buildingListener { get { return (BuildingListenerComponent)GetComponent(GameComponentsLookup.BuildingListener); } }
    public bool hasBuildingListener { get { return HasComponent(GameComponentsLookup.BuildingListener); } }

    /// <summary>
    /// The given List becomes the component's value with no copy. This throws if a building
    /// listener component already exists.
    /// </summary>
    public void AddBuildingListener(System.Collections.Generic.List<IBuildingListener> newValue) {
        var index = GameComponentsLookup.BuildingListener;
        var component = (BuildingListenerComponent)CreateComponent(index, typeof(BuildingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBuildingListener(System.Collections.Generic.List<IBuildingListener> newValue) {
        var index = GameComponentsLookup.BuildingListener;
        var component = (BuildingListenerComponent)CreateComponent(index, typeof(BuildingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBuildingListener() {
        RemoveComponent(GameComponentsLookup.BuildingListener);
    }

    /// <summary>
    /// This appends to the existing list or to a new one, then replaces. For example, with no
    /// component, adding x attaches [x]; adding x again gives [x, x].
    /// </summary>
    public void AddBuildingListener(IBuildingListener value) {
        var listeners = hasBuildingListener
            ? buildingListener.value
            : new System.Collections.Generic.List<IBuildingListener>();
        listeners.Add(value);
        ReplaceBuildingListener(listeners);
    }

    /// <summary>
    /// This must only be called while a building listener component exists. With the default flag,
    /// removing the last entry detaches the component rather than leaving an empty list.
    /// </summary>
    public void RemoveBuildingListener(IBuildingListener value, bool removeComponentWhenEmpty = true) {
        var listeners = buildingListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBuildingListener();
        } else {
            ReplaceBuildingListener(listeners);
        }
    }

    /// <summary>
    /// BuildingTile has its own int position, held in a slot distinct from Building's. Setting one
    /// does not change the other.
    /// </summary>
    public BrataRen.RaidNation.BuildingTileComponent buildingTile { get { return (BrataRen.RaidNation.BuildingTileComponent)GetComponent(GameComponentsLookup.BuildingTile); } }
    public bool hasBuildingTile { get { return HasComponent(GameComponentsLookup.BuildingTile); } }
    /// <summary>
    /// The position is assigned before attaching so a recycled instance never carries an earlier
    /// tile's value. This throws if the entity already has a BuildingTile.
    /// </summary>
    public void AddBuildingTile(int newPosition) {
        var index = GameComponentsLookup.BuildingTile;
        var component = CreateComponent<BrataRen.RaidNation.BuildingTileComponent>(index);
        component.position = newPosition;
        AddComponent(index, component);
    }
    public void ReplaceBuildingTile(int newPosition) {
        var index = GameComponentsLookup.BuildingTile;
        var component = CreateComponent<BrataRen.RaidNation.BuildingTileComponent>(index);
        component.position = newPosition;
        ReplaceComponent(index, component);
    }
    public void RemoveBuildingTile() {
        RemoveComponent(GameComponentsLookup.BuildingTile);
    }

    /// <summary>
    /// This is a flag component with no fields, so presence alone is the state. The getter is just
    /// HasComponent on the Burning slot.
    /// </summary>
    public bool isBurning {
        get { return HasComponent(GameComponentsLookup.Burning); }
        set {
            // Writes that match the current state do nothing. That skips a second AddComponent,
            // which would throw, and a RemoveComponent on an absent slot, and no events fire for a
            // no-op.
            if (value != isBurning) {
                var index = GameComponentsLookup.Burning;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // When turning the flag on, a pooled instance is reused if the pool has any;
                    // otherwise the burningComponent field is attached. Since the component has no
                    // data, it does not matter which instance is used.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : burningComponent;

                    AddComponent(index, component);
                } else {
                    // Turning the flag off removes the component, which returns it to this slot's
                    // pool for the next true write.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The burning listener list has its own slot and is managed like the other listener lists
    /// here.
    /// </summary>
    public BurningListenerComponent burningListener { get { return (BurningListenerComponent)GetComponent(GameComponentsLookup.BurningListener); } }
    public bool hasBurningListener { get { return HasComponent(GameComponentsLookup.BurningListener); } }

    public void AddBurningListener(System.Collections.Generic.List<IBurningListener> newValue) {
        var index = GameComponentsLookup.BurningListener;
        var component = (BurningListenerComponent)CreateComponent(index, typeof(BurningListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBurningListener(System.Collections.Generic.List<IBurningListener> newValue) {
        var index = GameComponentsLookup.BurningListener;
        var component = (BurningListenerComponent)CreateComponent(index, typeof(BurningListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBurningListener() {
        RemoveComponent(GameComponentsLookup.BurningListener);
    }

    /// <summary>
    /// This appends one IBurningListener, creating the list first if none is attached, then
    /// replaces the component with the same list object.
    /// </summary>
    public void AddBurningListener(IBurningListener value) {
        var listeners = hasBurningListener
            ? burningListener.value
            : new System.Collections.Generic.List<IBurningListener>();
        listeners.Add(value);
        ReplaceBurningListener(listeners);
    }

    /// <summary>
    /// The burning listener component must already exist. Removing a listener that is not in the
    /// list still rewrites the component, or removes it if the list was already empty.
    /// </summary>
    public void RemoveBurningListener(IBurningListener value, bool removeComponentWhenEmpty = true) {
        var listeners = burningListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBurningListener();
        } else {
            ReplaceBurningListener(listeners);
        }
    }

    /// <summary>
    /// The removed-event listener list for Burning is a separate slot, so listeners registered for
    /// the flag's removal are not affected by the Burning listener calls above.
    /// </summary>
    public BurningRemovedListenerComponent burningRemovedListener { get { return (BurningRemovedListenerComponent)GetComponent(GameComponentsLookup.BurningRemovedListener); } }
    public bool hasBurningRemovedListener { get { return HasComponent(GameComponentsLookup.BurningRemovedListener); } }

    public void AddBurningRemovedListener(System.Collections.Generic.List<IBurningRemovedListener> newValue) {
        var index = GameComponentsLookup.BurningRemovedListener;
        var component = (BurningRemovedListenerComponent)CreateComponent(index, typeof(BurningRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBurningRemovedListener(System.Collections.Generic.List<IBurningRemovedListener> newValue) {
        var index = GameComponentsLookup.BurningRemovedListener;
        var component = (BurningRemovedListenerComponent)CreateComponent(index, typeof(BurningRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBurningRemovedListener() {
        RemoveComponent(GameComponentsLookup.BurningRemovedListener);
    }

    /// <summary>
    /// Duplicates are allowed because List.Add does no check. Each Add goes through Replace, so the
    /// component is attached on first use.
    /// </summary>
    public void AddBurningRemovedListener(IBurningRemovedListener value) {
        var listeners = hasBurningRemovedListener
            ? burningRemovedListener.value
            : new System.Collections.Generic.List<IBurningRemovedListener>();
        listeners.Add(value);
        ReplaceBurningRemovedListener(listeners);
    }

    /// <summary>
    /// This needs an attached component. With removeComponentWhenEmpty false, an empty list stays
    /// and hasBurningRemovedListener stays true.
    /// </summary>
    public void RemoveBurningRemovedListener(IBurningRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = burningRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBurningRemovedListener();
        } else {
            ReplaceBurningRemovedListener(listeners);
        }
    }

    /// <summary>
    /// CameraBounds holds an origin point and a min/max box in two axes, all as floats. Nothing
    /// here checks that the min values are at most the max values.
    /// </summary>
    public CameraBoundsComponent cameraBounds { get { return (CameraBoundsComponent)GetComponent(GameComponentsLookup.CameraBounds); } }
    public bool hasCameraBounds { get { return HasComponent(GameComponentsLookup.CameraBounds); } }
    /// <summary>
    /// All six values are written before AddComponent, because a pooled instance would otherwise
    /// keep old bounds. The arguments run in the order originX, originY, minX, minY, maxX, maxY, so
    /// swapping adjacent arguments silently stores the wrong box.
    /// </summary>
    public void AddCameraBounds(float newOriginX, float newOriginY, float newMinX, float newMinY, float newMaxX, float newMaxY) {
        var index = GameComponentsLookup.CameraBounds;
        var component = CreateComponent<CameraBoundsComponent>(index);
        component.originX = newOriginX;
        component.originY = newOriginY;
        component.minX = newMinX;
        component.minY = newMinY;
        component.maxX = newMaxX;
        component.maxY = newMaxY;
        AddComponent(index, component);
    }
    /// <summary>
    /// For example, calling with (0, 0, -10, -5, 10, 5) stores origin (0, 0) with x from -10 to 10
    /// and y from -5 to 5. It attaches the component if it is absent.
    /// </summary>
    public void ReplaceCameraBounds(float newOriginX, float newOriginY, float newMinX, float newMinY, float newMaxX, float newMaxY) {
        var index = GameComponentsLookup.CameraBounds;
        var component = CreateComponent<CameraBoundsComponent>(index);
        component.originX = newOriginX;
        component.originY = newOriginY;
        component.minX = newMinX;
        component.minY = newMinY;
        component.maxX = newMaxX;
        component.maxY = newMaxY;
        ReplaceComponent(index, component);
    }
    public void RemoveCameraBounds() {
        RemoveComponent(GameComponentsLookup.CameraBounds);
    }

    /// <summary>
    /// Camera stores a reference to a UnityEngine.Camera. Only the reference is kept, so the
    /// component follows that camera object's state.
    /// </summary>
    public CameraComponent camera { get { return (CameraComponent)GetComponent(GameComponentsLookup.Camera); } }
    public bool hasCamera { get { return HasComponent(GameComponentsLookup.Camera); } }
    /// <summary>
    /// This throws if the entity already has a Camera. Use ReplaceCamera to point at a different
    /// Camera object.
    /// </summary>
    public void AddCamera(UnityEngine.Camera newComp) {
        var index = GameComponentsLookup.Camera;
        var component = CreateComponent<CameraComponent>(index);
        component.comp = newComp;
        AddComponent(index, component);
    }
    public void ReplaceCamera(UnityEngine.Camera newComp) {
        var index = GameComponentsLookup.Camera;
        var component = CreateComponent<CameraComponent>(index);
        component.comp = newComp;
        ReplaceComponent(index, component);
    }
    public void RemoveCamera() {
        RemoveComponent(GameComponentsLookup.Camera);
    }

    /// <summary>
    /// CampArea is a flag. Assigning true attaches it from the pool or from the campAreaComponent
    /// field, and assigning false removes it.
    /// </summary>
    public bool isCampArea {
        get { return HasComponent(GameComponentsLookup.CampArea); }
        set {
            // Writing the current value is a no-op, so repeated true writes neither throw nor
            // raise events.
            if (value != isCampArea) {
                var index = GameComponentsLookup.CampArea;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : campAreaComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// CheckAutoBattle follows the same flag pattern: presence is the state, and same-value writes
    /// do nothing.
    /// </summary>
    public bool isCheckAutoBattle {
        get { return HasComponent(GameComponentsLookup.CheckAutoBattle); }
        set {
            if (value != isCheckAutoBattle) {
                var index = GameComponentsLookup.CheckAutoBattle;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // If the pool is empty, the checkAutoBattleComponent field is attached instead
                    // of a new instance. This is fine because the component carries no fields.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : checkAutoBattleComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// ChestArea is another field-less flag. Its getter and setter only test, add or remove the
    /// ChestArea slot.
    /// </summary>
    public bool isChestArea {
        get { return HasComponent(GameComponentsLookup.ChestArea); }
        set {
            if (value != isChestArea) {
                var index = GameComponentsLookup.ChestArea;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : chestAreaComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Chest carries a type string, an int gold amount and a dropped flag. The three are stored as
    /// passed, with no check on the string or the amount.
    /// </summary>
    public ChestComponent chest { get { return (ChestComponent)GetComponent(GameComponentsLookup.Chest); } }
    public bool hasChest { get { return HasComponent(GameComponentsLookup.Chest); } }
    /// <summary>
    /// Every field is set before attaching so a pooled instance does not keep an earlier chest's
    /// type, gold or dropped flag. This throws if a Chest is already attached.
    /// </summary>
    public void AddChest(string newType, int newGoldAmount, bool newIsDropped) {
        var index = GameComponentsLookup.Chest;
        var component = CreateComponent<ChestComponent>(index);
        component.type = newType;
        component.goldAmount = newGoldAmount;
        component.isDropped = newIsDropped;
        AddComponent(index, component);
    }
    /// <summary>
    /// For example, marking an existing chest as dropped means reading type and goldAmount and
    /// passing them back here with true. Replace swaps the whole component, so every field must be
    /// supplied.
    /// </summary>
    public void ReplaceChest(string newType, int newGoldAmount, bool newIsDropped) {
        var index = GameComponentsLookup.Chest;
        var component = CreateComponent<ChestComponent>(index);
        component.type = newType;
        component.goldAmount = newGoldAmount;
        component.isDropped = newIsDropped;
        ReplaceComponent(index, component);
    }
    public void RemoveChest() {
        RemoveComponent(GameComponentsLookup.Chest);
    }

    /// <summary>
    /// The chest listener list uses its own slot and the same list-management pattern as the other
    /// listener components.
    /// </summary>
    public ChestListenerComponent chestListener { get { return (ChestListenerComponent)GetComponent(GameComponentsLookup.ChestListener); } }
    public bool hasChestListener { get { return HasComponent(GameComponentsLookup.ChestListener); } }

    public void AddChestListener(System.Collections.Generic.List<IChestListener> newValue) {
        var index = GameComponentsLookup.ChestListener;
        var component = (ChestListenerComponent)CreateComponent(index, typeof(ChestListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceChestListener(System.Collections.Generic.List<IChestListener> newValue) {
        var index = GameComponentsLookup.ChestListener;
        var component = (ChestListenerComponent)CreateComponent(index, typeof(ChestListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveChestListener() {
        RemoveComponent(GameComponentsLookup.ChestListener);
    }

    /// <summary>
    /// This appends to the existing chest listener list or creates one, then replaces so the first
    /// listener attaches the component.
    /// </summary>
    public void AddChestListener(IChestListener value) {
        var listeners = hasChestListener
            ? chestListener.value
            : new System.Collections.Generic.List<IChestListener>();
        listeners.Add(value);
        ReplaceChestListener(listeners);
    }

    /// <summary>
    /// The chest listener component must be present. Removing the last listener detaches it unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveChestListener(IChestListener value, bool removeComponentWhenEmpty = true) {
        var listeners = chestListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveChestListener();
        } else {
            ReplaceChestListener(listeners);
        }
    }

    /// <summary>
    /// The removed-event listener list for Chest is kept in a slot separate from the chest listener
    /// list above.
    /// </summary>
    public ChestRemovedListenerComponent chestRemovedListener { get { return (ChestRemovedListenerComponent)GetComponent(GameComponentsLookup.ChestRemovedListener); } }
    public bool hasChestRemovedListener { get { return HasComponent(GameComponentsLookup.ChestRemovedListener); } }

    public void AddChestRemovedListener(System.Collections.Generic.List<IChestRemovedListener> newValue) {
        var index = GameComponentsLookup.ChestRemovedListener;
        var component = (ChestRemovedListenerComponent)CreateComponent(index, typeof(ChestRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceChestRemovedListener(System.Collections.Generic.List<IChestRemovedListener> newValue) {
        var index = GameComponentsLookup.ChestRemovedListener;
        var component = (ChestRemovedListenerComponent)CreateComponent(index, typeof(ChestRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveChestRemovedListener() {
        RemoveComponent(GameComponentsLookup.ChestRemovedListener);
    }

    /// <summary>
    /// This adds one IChestRemovedListener to the stored list, creating it on first use. Duplicates
    /// are not filtered.
    /// </summary>
    public void AddChestRemovedListener(IChestRemovedListener value) {
        var listeners = hasChestRemovedListener
            ? chestRemovedListener.value
            : new System.Collections.Generic.List<IChestRemovedListener>();
        listeners.Add(value);
        ReplaceChestRemovedListener(listeners);
    }

    /// <summary>
    /// This needs an attached component. A value not in the list leaves the list unchanged, but the
    /// component is still replaced, or removed if it was empty.
    /// </summary>
    public void RemoveChestRemovedListener(IChestRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = chestRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveChestRemovedListener();
        } else {
            ReplaceChestRemovedListener(listeners);
        }
    }

    /// <summary>
    /// Cloud stores a single bool isUp. The accessors only read and write it; nothing here decides
    /// when it changes.
    /// </summary>
    public BrataRen.RaidNation.Features.Camera.Components.CloudComponent cloud { get { return (BrataRen.RaidNation.Features.Camera.Components.CloudComponent)GetComponent(GameComponentsLookup.Cloud); } }
    public bool hasCloud { get { return HasComponent(GameComponentsLookup.Cloud); } }
    public void AddCloud(bool newIsUp) {
        var index = GameComponentsLookup.Cloud;
        var component = CreateComponent<BrataRen.RaidNation.Features.Camera.Components.CloudComponent>(index);
        component.isUp = newIsUp;
        AddComponent(index, component);
    }
    /// <summary>
    /// This attaches or swaps in one step, so toggling isUp means passing the negation of the
    /// current cloud.isUp.
    /// </summary>
    public void ReplaceCloud(bool newIsUp) {
        var index = GameComponentsLookup.Cloud;
        var component = CreateComponent<BrataRen.RaidNation.Features.Camera.Components.CloudComponent>(index);
        component.isUp = newIsUp;
        ReplaceComponent(index, component);
    }
    public void RemoveCloud() {
        RemoveComponent(GameComponentsLookup.Cloud);
    }

    /// <summary>
    /// Collect is a field-less flag. The setter adds it from the pool or the collectComponent
    /// field, or removes it, and ignores writes that match the current state.
    /// </summary>
    public bool isCollect {
        get { return HasComponent(GameComponentsLookup.Collect); }
        set {
            if (value != isCollect) {
                var index = GameComponentsLookup.Collect;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The collect listener list lives in its own slot beside the Collect flag.
    /// </summary>
    public CollectListenerComponent collectListener { get { return (CollectListenerComponent)GetComponent(GameComponentsLookup.CollectListener); } }
    public bool hasCollectListener { get { return HasComponent(GameComponentsLookup.CollectListener); } }

    public void AddCollectListener(System.Collections.Generic.List<ICollectListener> newValue) {
        var index = GameComponentsLookup.CollectListener;
        var component = (CollectListenerComponent)CreateComponent(index, typeof(CollectListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCollectListener(System.Collections.Generic.List<ICollectListener> newValue) {
        var index = GameComponentsLookup.CollectListener;
        var component = (CollectListenerComponent)CreateComponent(index, typeof(CollectListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCollectListener() {
        RemoveComponent(GameComponentsLookup.CollectListener);
    }

    /// <summary>
    /// This appends to the existing list or starts a new one, then replaces, so the first call
    /// attaches the component.
    /// </summary>
    public void AddCollectListener(ICollectListener value) {
        var listeners = hasCollectListener
            ? collectListener.value
            : new System.Collections.Generic.List<ICollectListener>();
        listeners.Add(value);
        ReplaceCollectListener(listeners);
    }

    /// <summary>
    /// This must run only while a collect listener component exists. It detaches the component when
    /// the list empties, unless told not to.
    /// </summary>
    public void RemoveCollectListener(ICollectListener value, bool removeComponentWhenEmpty = true) {
        var listeners = collectListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveCollectListener();
        } else {
            ReplaceCollectListener(listeners);
        }
    }

    /// <summary>
    /// CollectResource pairs a resource type string with an int amount. No validation happens here,
    /// so empty strings and zero or negative amounts are stored as passed.
    /// </summary>
    public Game.Features.UI.Components.CollectResourceComponent collectResource { get { return (Game.Features.UI.Components.CollectResourceComponent)GetComponent(GameComponentsLookup.CollectResource); } }
    public bool hasCollectResource { get { return HasComponent(GameComponentsLookup.CollectResource); } }
    /// <summary>
    /// Both fields are assigned before attaching, since a pooled instance may hold another
    /// resource's type and amount. This throws if the component already exists.
    /// </summary>
    public void AddCollectResource(string newResourceType, int newAmount) {
        var index = GameComponentsLookup.CollectResource;
        var component = CreateComponent<Game.Features.UI.Components.CollectResourceComponent>(index);
        component.resourceType = newResourceType;
        component.amount = newAmount;
        AddComponent(index, component);
    }
    /// <summary>
    /// For example, to raise an amount from 5 to 8, read collectResource.amount, add 3, and pass
    /// the same type with 8. The old instance is swapped out.
    /// </summary>
    public void ReplaceCollectResource(string newResourceType, int newAmount) {
        var index = GameComponentsLookup.CollectResource;
        var component = CreateComponent<Game.Features.UI.Components.CollectResourceComponent>(index);
        component.resourceType = newResourceType;
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }
    public void RemoveCollectResource() {
        RemoveComponent(GameComponentsLookup.CollectResource);
    }

    /// <summary>
    /// The collect-resource listener list is stored in its own slot and managed like the other
    /// listener lists.
    /// </summary>
    public CollectResourceListenerComponent collectResourceListener { get { return (CollectResourceListenerComponent)GetComponent(GameComponentsLookup.CollectResourceListener); } }
    public bool hasCollectResourceListener { get { return HasComponent(GameComponentsLookup.CollectResourceListener); } }

    public void AddCollectResourceListener(System.Collections.Generic.List<ICollectResourceListener> newValue) {
        var index = GameComponentsLookup.CollectResourceListener;
        var component = (CollectResourceListenerComponent)CreateComponent(index, typeof(CollectResourceListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCollectResourceListener(System.Collections.Generic.List<ICollectResourceListener> newValue) {
        var index = GameComponentsLookup.CollectResourceListener;
        var component = (CollectResourceListenerComponent)CreateComponent(index, typeof(CollectResourceListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCollectResourceListener() {
        RemoveComponent(GameComponentsLookup.CollectResourceListener);
    }

    /// <summary>
    /// On first use this creates the list, for example [r], and attaches it. Later calls append to
    /// that same List object.
    /// </summary>
    public void AddCollectResourceListener(ICollectResourceListener value) {
        var listeners = hasCollectResourceListener
            ? collectResourceListener.value
            : new System.Collections.Generic.List<ICollectResourceListener>();
        listeners.Add(value);
        ReplaceCollectResourceListener(listeners);
    }

    /// <summary>
    /// The collect-resource listener component must already be attached. Removing the last listener
    /// detaches it unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveCollectResourceListener(ICollectResourceListener value, bool removeComponentWhenEmpty = true) {
        var listeners = collectResourceListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveCollectResourceListener();
        } else {
            ReplaceCollectResourceListener(listeners);
        }
    }

    /// <summary>
    /// This is the removed-event listener component for CollectResource. The getter casts the
    /// stored component and fails if none is attached, so check hasCollectResourceRemovedListener
    /// first.
    /// </summary>
    public CollectResourceRemovedListenerComponent collectResourceRemovedListener { get { return (CollectResourceRemovedListenerComponent)GetComponent(GameComponentsLookup.CollectResourceRemovedListener); } }
    /// <summary>
    /// Presence here only means a removed-listener list is attached. With removeComponentWhenEmpty
    /// set to false, that list can be empty.
    /// </summary>
    public bool hasCollectResourceRemovedListener { get { return HasComponent(GameComponentsLookup.CollectResourceRemovedListener); } }
}
