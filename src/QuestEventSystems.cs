/// <summary>
/// Groups the quest event systems into one feature, run in the order they are added.
/// </summary>
public sealed class QuestEventSystems : Feature {

    public QuestEventSystems(Contexts contexts) {
        Add(new QuestEventSystem(contexts));
        Add(new QuestRemovedEventSystem(contexts));
    }
}
