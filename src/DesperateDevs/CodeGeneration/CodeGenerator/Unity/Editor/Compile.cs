/*
 * Declares an empty internal class with no members or behavior.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace DesperateDevs.CodeGeneration.CodeGenerator.Unity.Editor
{
    internal class Compile
    {
    }
}
