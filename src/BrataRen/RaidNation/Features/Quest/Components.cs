/*
 * Defines the quest component, which holds a mutable QuestData record: quest type, progress, goal,
 * and completion and collection flags. The Event attributes ask for generated events when the
 * component changes and when it is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Features.Quest
{
    [Quest]
    [Event(false)]
    [Event(false, EventType.Removed)]
    public class QuestComponent : IComponent
    {
        public QuestData data;
    }

    public class QuestData
    {
        public string questType;
        public int current;
        public int goal;
        public bool isComplete;
        public bool isCollected;
    }
}
