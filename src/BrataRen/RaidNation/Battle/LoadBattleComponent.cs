/*
 * Unique game component carrying the found opponent's match data; adding it triggers battle
 * loading and fires an event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Battle
{
    [Game, Event(target: EventTarget.Any), Unique]
    public class LoadBattleComponent : IComponent
    {
        public MatchData data;
    }
}
