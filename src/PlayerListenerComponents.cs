using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Player-context listener lists. Each holds the callbacks one entity registered for one event
/// kind; list order is call order.
/// </summary>
[DontGenerate(false)]
public sealed class AutoBattleEnabledListenerComponent : IComponent {
    public List<IAutoBattleEnabledListener> value;
}

[DontGenerate(false)]
public sealed class AutoBattleEnabledRemovedListenerComponent : IComponent {
    public List<IAutoBattleEnabledRemovedListener> value;
}

[DontGenerate(false)]
public sealed class BattleKeyTimeListenerComponent : IComponent {
    public List<IBattleKeyTimeListener> value;
}

[DontGenerate(false)]
public sealed class CampListenerComponent : IComponent {
    public List<ICampListener> value;
}

[DontGenerate(false)]
public sealed class CurrencyListenerComponent : IComponent {
    public List<ICurrencyListener> value;
}

[DontGenerate(false)]
public sealed class ItemsListenerComponent : IComponent {
    public List<IItemsListener> value;
}
