/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation.Features.Quest;

public interface IQuestListener
{
    /// <summary>
    /// QuestData comes from BrataRen.RaidNation.Features.Quest; the entity is a QuestEntity.
    /// </summary>
    void OnQuest(QuestEntity entity, QuestData data);
}
