/*
 * Sends a player entity's currency dictionary to every listener entity whenever Currency is added
 * to or replaced on it. The collector gathers the changed entities, and Filter drops any whose
 * component was removed before Execute. Each callback of each listener entity then receives the
 * entity and its dict.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Reports balance changes. The dictionary is passed by reference, so editing it in place
/// without ReplaceCurrency reports nothing.
/// </summary>
public sealed class CurrencyEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public CurrencyEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.CurrencyListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.Currency.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasCurrency;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            // Read once per entity, so every listener gets the same component instance.
            var component = e.currency;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.currencyListener.value.ToArray()) {
                    listenerValue.OnCurrency(e, component.dict);
                }
            }
        }
    }
}
