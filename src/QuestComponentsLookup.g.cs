#if (!ENTITAS_DISABLE_VISUAL_DEBUGGING && UNITY_EDITOR)
[UnityEditor.InitializeOnLoad]
#endif
public static class QuestComponentsLookup {
    public const int Quest = 0;
    public const int Id = 1;
    public const int QuestListener = 2;
    public const int QuestRemovedListener = 3;
    public const int QuestCollectCmd = 4;
    public const int TotalComponents = 5;

    public static readonly string[] componentNames = {
        "Quest",
        "Id",
        "QuestListener",
        "QuestRemovedListener",
        "QuestCollectCmd"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(BrataRen.RaidNation.Features.Quest.QuestComponent),
        typeof(IdComponent),
        typeof(QuestListenerComponent),
        typeof(QuestRemovedListenerComponent),
        typeof(System.QuestCollectCmdComponent)
    };
}
