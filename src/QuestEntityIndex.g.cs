public sealed partial class QuestEntity {
}
