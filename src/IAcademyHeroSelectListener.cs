/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAcademyHeroSelectListener
{
    /// <summary>
    /// Receives the AcademyHeroSelect values as of the event system run.
    /// </summary>
    void OnAcademyHeroSelect(GameEntity entity, string type);
}
