public sealed partial class QuestAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public QuestAttribute() : base("Quest") {
    }
}
