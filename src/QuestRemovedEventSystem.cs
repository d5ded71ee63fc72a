using System.Collections.Generic;
using Entitas;

/// <summary>
/// Removal counterpart of QuestEventSystem; fires on RemoveQuest and when the entity is destroyed.
/// </summary>
public sealed class QuestRemovedEventSystem : ReactiveSystem<QuestEntity> {

    readonly IGroup<QuestEntity> _listeners;

    public QuestRemovedEventSystem(Contexts contexts) : base(contexts.quest) {
        _listeners = contexts.quest.GetGroup(QuestMatcher.QuestRemovedListener);
    }

    protected override ICollector<QuestEntity> GetTrigger(IContext<QuestEntity> context) {
        return context.CreateCollector(QuestMatcher.Quest.Removed());
    }

    protected override bool Filter(QuestEntity entity) {
        // Skips entities that have the quest back by the time Execute runs.
        return !entity.hasQuest;
    }

    protected override void Execute(List<QuestEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.questRemovedListener.value.ToArray()) {
                    listenerValue.OnQuestRemoved(e);
                }
            }
        }
    }
}
