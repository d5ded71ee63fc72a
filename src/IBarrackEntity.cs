/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBarrackEntity
{
    bool isBarrack { get; set; }
}
