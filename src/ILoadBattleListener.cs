/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation.Services.Backend;

public interface ILoadBattleListener
{
    /// <summary>
    /// MatchData comes from BrataRen.RaidNation.Services.Backend.
    /// </summary>
    void OnLoadBattle(GameEntity entity, MatchData data);
}
