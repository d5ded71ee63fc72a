/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISummonerEntity
{
    /// <summary>
    /// Flag interface; it exposes a bool and no other data.
    /// </summary>
    bool isSummoner { get; set; }
}
