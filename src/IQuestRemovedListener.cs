/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IQuestRemovedListener
{
    /// <summary>
    /// Removal counterpart of IQuestListener; no quest data is passed.
    /// </summary>
    void OnQuestRemoved(QuestEntity entity);
}
