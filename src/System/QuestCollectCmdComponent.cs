/*
 * Command component in the quest context that carries the id of the quest to collect;
 * QuestCollectSystem reacts when it is added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace System
{
    [global::Quest]
    public class QuestCollectCmdComponent : IComponent
    {
        public string questId;
    }
}
