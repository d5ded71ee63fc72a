using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Shared by three contexts; config ids are also the keys in the config dictionary.
/// </summary>
[Config, Game, Quest]
public class IdComponent: IComponent
{
    public string value;
}
