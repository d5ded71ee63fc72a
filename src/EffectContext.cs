/// <summary>
/// Holds one entity per running effect. The context has no unique components.
/// </summary>
public sealed class EffectContext : Entitas.Context<EffectEntity> {

    /// <summary>
    /// Sizes each entity for all 20 Effect components and numbers entities from 0.
    /// </summary>
    public EffectContext()
        : base(
            EffectComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Effect",
                EffectComponentsLookup.componentNames,
                EffectComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }
}
