/* Generated code. Do not modify! */

using Entitas;
using Entitas.CodeGeneration.Attributes;

public interface IIdEntity
{
    /// <summary>
    /// Entitas Add fails if an Id is present; Replace works either way.
    /// </summary>
    IdComponent id { get; }
    bool hasId { get; }

    void AddId(string newValue);
    void ReplaceId(string newValue);
    void RemoveId();
}
