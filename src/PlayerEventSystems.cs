/// <summary>
/// Groups the player event systems into one Entitas feature that runs them in the order they are
/// added below.
/// </summary>
public sealed class PlayerEventSystems : Feature {

    public PlayerEventSystems(Contexts contexts) {
        Add(new AutoBattleEnabledEventSystem(contexts));
        Add(new AutoBattleEnabledRemovedEventSystem(contexts));
        Add(new BattleKeyTimeEventSystem(contexts));
        Add(new CampEventSystem(contexts));
        Add(new CurrencyEventSystem(contexts));
        Add(new ItemsEventSystem(contexts));
        Add(new PlayerInfoEventSystem(contexts));
        Add(new PlayerLevelEventSystem(contexts));
        Add(new PlayerUnitsEventSystem(contexts));
        Add(new TreasureEventSystem(contexts));
        Add(new TreasureRemovedEventSystem(contexts));
        Add(new XPEventSystem(contexts));
        // This system is added last, so it runs after every other system in this feature,
        // including the treasure systems above.
        Add(new TreasureReadyEventSystem(contexts));
    }
}
