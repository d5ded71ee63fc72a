/*
 * Forwards Quest changes in the Quest context: each entity whose Quest was added or replaced is
 * passed, with its data, to every listener of every QuestListener entity, looping changed entity
 * first, then listener entity, then listener.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Each QuestListener entity hears about every quest added or replaced, with its data.
/// </summary>
public sealed class QuestEventSystem : ReactiveSystem<QuestEntity> {

    readonly IGroup<QuestEntity> _listeners;

    public QuestEventSystem(Contexts contexts) : base(contexts.quest) {
        _listeners = contexts.quest.GetGroup(QuestMatcher.QuestListener);
    }

    protected override ICollector<QuestEntity> GetTrigger(IContext<QuestEntity> context) {
        return context.CreateCollector(QuestMatcher.Quest.Added());
    }

    protected override bool Filter(QuestEntity entity) {
        return entity.hasQuest;
    }

    protected override void Execute(List<QuestEntity> entities) {
        foreach (var e in entities) {
            // Read when Execute runs, so several changes before then send only the latest data,
            // once.
            var component = e.quest;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.questListener.value.ToArray()) {
                    listenerValue.OnQuest(e, component.data);
                }
            }
        }
    }
}
