/// <summary>
/// The player's own state lives on one entity marked PlayerData; the unique accessors below
/// find it through single-entity groups.
/// </summary>
public sealed class PlayerContext : Entitas.Context<PlayerEntity> {

    /// <summary>
    /// Sizes each entity for all 32 Player components and numbers entities from 0.
    /// </summary>
    public PlayerContext()
        : base(
            PlayerComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Player",
                PlayerComponentsLookup.componentNames,
                PlayerComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// GetGroup returns the context's cached group for this matcher, so each read only asks that
    /// group for its single entity; null means no BattleKeyTime entity exists.
    /// </summary>
    public PlayerEntity battleKeyTimeEntity { get { return GetGroup(PlayerMatcher.BattleKeyTime).GetSingleEntity(); } }
    /// <summary>
    /// Requires the entity to exist: with none, battleKeyTimeEntity is null and this getter throws
    /// a NullReferenceException.
    /// </summary>
    public Game.Features.BattleKey.BattleKeyTime battleKeyTime { get { return battleKeyTimeEntity.battleKeyTime; } }
    public bool hasBattleKeyTime { get { return battleKeyTimeEntity != null; } }

    /// <summary>
    /// Creates a fresh entity carrying only BattleKeyTime; throwing when one already exists is what
    /// keeps the group to a single entity through this path.
    /// </summary>
    public PlayerEntity SetBattleKeyTime(float newTime) {
        if (hasBattleKeyTime) {
            throw new Entitas.EntitasException("Could not set BattleKeyTime!\n" + this + " already has an entity with Game.Features.BattleKey.BattleKeyTime!",
                "You should check if the context already has a battleKeyTimeEntity before setting it or use context.ReplaceBattleKeyTime().");
        }
        var entity = CreateEntity();
        entity.AddBattleKeyTime(newTime);
        return entity;
    }

    /// <summary>
    /// Upsert: the first call creates the entity, later calls replace the value on the same entity,
    /// e.g. 5f then 8f leaves one entity holding 8f.
    /// </summary>
    public void ReplaceBattleKeyTime(float newTime) {
        var entity = battleKeyTimeEntity;
        if (entity == null) {
            entity = SetBattleKeyTime(newTime);
        } else {
            entity.ReplaceBattleKeyTime(newTime);
        }
    }

    /// <summary>
    /// Destroys the whole entity, so any other component placed on it goes too; with no entity
    /// present this dereferences null and throws.
    /// </summary>
    public void RemoveBattleKeyTime() {
        battleKeyTimeEntity.Destroy();
    }

    public PlayerEntity currencyEntity { get { return GetGroup(PlayerMatcher.Currency).GetSingleEntity(); } }
    public CurrencyComponent currency { get { return currencyEntity.currency; } }
    /// <summary>
    /// True when the group holds its one entity; with more than one, GetSingleEntity throws instead
    /// of returning a value.
    /// </summary>
    public bool hasCurrency { get { return currencyEntity != null; } }

    /// <summary>
    /// Same guard as SetBattleKeyTime; the dictionary reference is handed straight to AddCurrency.
    /// </summary>
    public PlayerEntity SetCurrency(System.Collections.Generic.Dictionary<string, double> newDict) {
        if (hasCurrency) {
            throw new Entitas.EntitasException("Could not set Currency!\n" + this + " already has an entity with CurrencyComponent!",
                "You should check if the context already has a currencyEntity before setting it or use context.ReplaceCurrency().");
        }
        var entity = CreateEntity();
        entity.AddCurrency(newDict);
        return entity;
    }

    /// <summary>
    /// Replacing swaps the whole component value, so keys absent from newDict are not kept from the
    /// previous dictionary.
    /// </summary>
    public void ReplaceCurrency(System.Collections.Generic.Dictionary<string, double> newDict) {
        var entity = currencyEntity;
        if (entity == null) {
            entity = SetCurrency(newDict);
        } else {
            entity.ReplaceCurrency(newDict);
        }
    }

    public void RemoveCurrency() {
        currencyEntity.Destroy();
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity is marked and throws when more than one is.
    /// </summary>
    public PlayerEntity playerDataEntity { get { return GetGroup(PlayerMatcher.PlayerData).GetSingleEntity(); } }
    /// <summary>
    /// The getter is true exactly when one marked entity exists.
    /// </summary>
    public bool isPlayerData {
        get { return playerDataEntity != null; }
        set {
            var entity = playerDataEntity;
            // Acts only when the requested value differs: true with none creates a new entity
            // flagged PlayerData, false with one destroys that entity, and the two matching cases
            // do nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPlayerData = true;
                } else {
                    // Destroy removes the entity and every component it holds, not only the
                    // PlayerData flag.
                    entity.Destroy();
                }
            }
        }
    }

    public PlayerEntity playerInfoEntity { get { return GetGroup(PlayerMatcher.PlayerInfo).GetSingleEntity(); } }
    public BrataRen.RaidNation.Player.PlayerInfoComponent playerInfo { get { return playerInfoEntity.playerInfo; } }
    public bool hasPlayerInfo { get { return playerInfoEntity != null; } }

    /// <summary>
    /// Throws if a PlayerInfo entity exists; otherwise a new entity gets the display name and
    /// avatar URL.
    /// </summary>
    public PlayerEntity SetPlayerInfo(string newDisplayName, string newAvatarUrl) {
        if (hasPlayerInfo) {
            throw new Entitas.EntitasException("Could not set PlayerInfo!\n" + this + " already has an entity with BrataRen.RaidNation.Player.PlayerInfoComponent!",
                "You should check if the context already has a playerInfoEntity before setting it or use context.ReplacePlayerInfo().");
        }
        var entity = CreateEntity();
        entity.AddPlayerInfo(newDisplayName, newAvatarUrl);
        return entity;
    }

    /// <summary>
    /// Creates or updates the single PlayerInfo entity, so callers need not check hasPlayerInfo
    /// first.
    /// </summary>
    public void ReplacePlayerInfo(string newDisplayName, string newAvatarUrl) {
        var entity = playerInfoEntity;
        if (entity == null) {
            entity = SetPlayerInfo(newDisplayName, newAvatarUrl);
        } else {
            entity.ReplacePlayerInfo(newDisplayName, newAvatarUrl);
        }
    }

    /// <summary>
    /// Requires an existing PlayerInfo entity; with none, playerInfoEntity is null and this throws.
    /// </summary>
    public void RemovePlayerInfo() {
        playerInfoEntity.Destroy();
    }
}
