/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IHeroEntity
{
    /// <summary>
    /// Flag interface: only a bool, so it holds no hero data.
    /// </summary>
    bool isHero { get; set; }
}
