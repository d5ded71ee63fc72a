public sealed partial class QuestContext : Entitas.Context<QuestEntity> {
    public QuestContext()
        : base(
            QuestComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Quest",
                QuestComponentsLookup.componentNames,
                QuestComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }
}
