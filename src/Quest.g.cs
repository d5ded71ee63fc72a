public sealed partial class QuestEntity : Entitas.Entity, IIdEntity {
    public IdComponent id { get { return (IdComponent)GetComponent(QuestComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(QuestComponentsLookup.Id); } }

    public void AddId(string newValue) {
        var index = QuestComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceId(string newValue) {
        var index = QuestComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(QuestComponentsLookup.Id);
    }
}

public sealed partial class QuestEntity : Entitas.Entity {
    public System.QuestCollectCmdComponent questCollectCmd { get { return (System.QuestCollectCmdComponent)GetComponent(QuestComponentsLookup.QuestCollectCmd); } }
    public bool hasQuestCollectCmd { get { return HasComponent(QuestComponentsLookup.QuestCollectCmd); } }

    public void AddQuestCollectCmd(string newQuestId) {
        var index = QuestComponentsLookup.QuestCollectCmd;
        var component = CreateComponent<System.QuestCollectCmdComponent>(index);
        component.questId = newQuestId;
        AddComponent(index, component);
    }

    public void ReplaceQuestCollectCmd(string newQuestId) {
        var index = QuestComponentsLookup.QuestCollectCmd;
        var component = CreateComponent<System.QuestCollectCmdComponent>(index);
        component.questId = newQuestId;
        ReplaceComponent(index, component);
    }

    public void RemoveQuestCollectCmd() {
        RemoveComponent(QuestComponentsLookup.QuestCollectCmd);
    }
}

public sealed partial class QuestEntity : Entitas.Entity {
    public BrataRen.RaidNation.Features.Quest.QuestComponent quest { get { return (BrataRen.RaidNation.Features.Quest.QuestComponent)GetComponent(QuestComponentsLookup.Quest); } }
    public bool hasQuest { get { return HasComponent(QuestComponentsLookup.Quest); } }

    public void AddQuest(BrataRen.RaidNation.Features.Quest.QuestData newData) {
        var index = QuestComponentsLookup.Quest;
        var component = CreateComponent<BrataRen.RaidNation.Features.Quest.QuestComponent>(index);
        component.data = newData;
        AddComponent(index, component);
    }

    public void ReplaceQuest(BrataRen.RaidNation.Features.Quest.QuestData newData) {
        var index = QuestComponentsLookup.Quest;
        var component = CreateComponent<BrataRen.RaidNation.Features.Quest.QuestComponent>(index);
        component.data = newData;
        ReplaceComponent(index, component);
    }

    public void RemoveQuest() {
        RemoveComponent(QuestComponentsLookup.Quest);
    }
}

public sealed partial class QuestEntity : Entitas.Entity {
    public QuestListenerComponent questListener { get { return (QuestListenerComponent)GetComponent(QuestComponentsLookup.QuestListener); } }
    public bool hasQuestListener { get { return HasComponent(QuestComponentsLookup.QuestListener); } }

    public void AddQuestListener(System.Collections.Generic.List<IQuestListener> newValue) {
        var index = QuestComponentsLookup.QuestListener;
        var component = CreateComponent<QuestListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceQuestListener(System.Collections.Generic.List<IQuestListener> newValue) {
        var index = QuestComponentsLookup.QuestListener;
        var component = CreateComponent<QuestListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveQuestListener() {
        RemoveComponent(QuestComponentsLookup.QuestListener);
    }

    public void AddQuestListener(IQuestListener value) {
        var list = hasQuestListener
            ? questListener.value
            : new System.Collections.Generic.List<IQuestListener>();
        list.Add(value);
        ReplaceQuestListener(list);
    }

    public void RemoveQuestListener(IQuestListener value, bool removeComponentWhenEmpty = true) {
        var list = questListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveQuestListener();
        } else {
            ReplaceQuestListener(list);
        }
    }
}

public sealed partial class QuestEntity : Entitas.Entity {
    public QuestRemovedListenerComponent questRemovedListener { get { return (QuestRemovedListenerComponent)GetComponent(QuestComponentsLookup.QuestRemovedListener); } }
    public bool hasQuestRemovedListener { get { return HasComponent(QuestComponentsLookup.QuestRemovedListener); } }

    public void AddQuestRemovedListener(System.Collections.Generic.List<IQuestRemovedListener> newValue) {
        var index = QuestComponentsLookup.QuestRemovedListener;
        var component = CreateComponent<QuestRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceQuestRemovedListener(System.Collections.Generic.List<IQuestRemovedListener> newValue) {
        var index = QuestComponentsLookup.QuestRemovedListener;
        var component = CreateComponent<QuestRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveQuestRemovedListener() {
        RemoveComponent(QuestComponentsLookup.QuestRemovedListener);
    }

    public void AddQuestRemovedListener(IQuestRemovedListener value) {
        var list = hasQuestRemovedListener
            ? questRemovedListener.value
            : new System.Collections.Generic.List<IQuestRemovedListener>();
        list.Add(value);
        ReplaceQuestRemovedListener(list);
    }

    public void RemoveQuestRemovedListener(IQuestRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = questRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveQuestRemovedListener();
        } else {
            ReplaceQuestRemovedListener(list);
        }
    }
}
