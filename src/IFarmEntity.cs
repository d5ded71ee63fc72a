/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IFarmEntity
{
    /// <summary>
    /// Flag with no data; in Entitas, true adds the component and false removes it.
    /// </summary>
    bool isFarm { get; set; }
}
