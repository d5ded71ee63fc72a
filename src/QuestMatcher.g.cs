public sealed partial class QuestMatcher {

    public static Entitas.IAllOfMatcher<QuestEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<QuestEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<QuestEntity> AllOf(params Entitas.IMatcher<QuestEntity>[] matchers) {
        return Entitas.Matcher<QuestEntity>.AllOf(matchers);
    }

    public static Entitas.IAnyOfMatcher<QuestEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<QuestEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<QuestEntity> AnyOf(params Entitas.IMatcher<QuestEntity>[] matchers) {
        return Entitas.Matcher<QuestEntity>.AnyOf(matchers);
    }
}

public sealed partial class QuestMatcher {

    static Entitas.IMatcher<QuestEntity> _matcherId;

    public static Entitas.IMatcher<QuestEntity> Id {
        get {
            if (_matcherId == null) {
                var matcher = (Entitas.Matcher<QuestEntity>)Entitas.Matcher<QuestEntity>.AllOf(QuestComponentsLookup.Id);
                matcher.componentNames = QuestComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }
}

public sealed partial class QuestMatcher {

    static Entitas.IMatcher<QuestEntity> _matcherQuestCollectCmd;

    public static Entitas.IMatcher<QuestEntity> QuestCollectCmd {
        get {
            if (_matcherQuestCollectCmd == null) {
                var matcher = (Entitas.Matcher<QuestEntity>)Entitas.Matcher<QuestEntity>.AllOf(QuestComponentsLookup.QuestCollectCmd);
                matcher.componentNames = QuestComponentsLookup.componentNames;
                _matcherQuestCollectCmd = matcher;
            }

            return _matcherQuestCollectCmd;
        }
    }
}

public sealed partial class QuestMatcher {

    static Entitas.IMatcher<QuestEntity> _matcherQuest;

    public static Entitas.IMatcher<QuestEntity> Quest {
        get {
            if (_matcherQuest == null) {
                var matcher = (Entitas.Matcher<QuestEntity>)Entitas.Matcher<QuestEntity>.AllOf(QuestComponentsLookup.Quest);
                matcher.componentNames = QuestComponentsLookup.componentNames;
                _matcherQuest = matcher;
            }

            return _matcherQuest;
        }
    }
}

public sealed partial class QuestMatcher {

    static Entitas.IMatcher<QuestEntity> _matcherQuestListener;

    public static Entitas.IMatcher<QuestEntity> QuestListener {
        get {
            if (_matcherQuestListener == null) {
                var matcher = (Entitas.Matcher<QuestEntity>)Entitas.Matcher<QuestEntity>.AllOf(QuestComponentsLookup.QuestListener);
                matcher.componentNames = QuestComponentsLookup.componentNames;
                _matcherQuestListener = matcher;
            }

            return _matcherQuestListener;
        }
    }
}

public sealed partial class QuestMatcher {

    static Entitas.IMatcher<QuestEntity> _matcherQuestRemovedListener;

    public static Entitas.IMatcher<QuestEntity> QuestRemovedListener {
        get {
            if (_matcherQuestRemovedListener == null) {
                var matcher = (Entitas.Matcher<QuestEntity>)Entitas.Matcher<QuestEntity>.AllOf(QuestComponentsLookup.QuestRemovedListener);
                matcher.componentNames = QuestComponentsLookup.componentNames;
                _matcherQuestRemovedListener = matcher;
            }

            return _matcherQuestRemovedListener;
        }
    }
}
