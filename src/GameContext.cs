/// <summary>
/// Gives the "Game" Entitas context one accessor group per unique component. Each such component is
/// meant to live on at most one entity in the context. Each group is found through a matcher group
/// and its single entity. Data-carrying components get a getter, a has-check and three methods: Set
/// creates the entity and throws if one already exists, Replace updates it or creates it, and
/// Remove destroys it. Tag components get an is-property whose setter creates or destroys the
/// entity only when the requested state differs from the current one. Throughout, the entity is
/// created on demand and destroyed as a whole, so its lifetime is tied to the unique component.
/// </summary>
public sealed class GameContext : Entitas.Context<GameEntity> {
    /// <summary>
    /// Hands the base context the component count, a first creation index of 0, a ContextInfo
    /// holding the context name and the component name and type tables used in messages, and a
    /// factory that gives each entity its own SafeAERC reference counter.
    /// </summary>
    public GameContext()
        : base(
            GameComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Game",
                GameComponentsLookup.componentNames,
                GameComponentsLookup.componentTypes
            ),
            entity => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity has the component and throws when more than one
    /// does. The one-entity rule is therefore kept only if no other code adds this component to a
    /// second entity.
    /// </summary>
    public GameEntity academyHeroSelectEntity { get { return GetGroup(GameMatcher.AcademyHeroSelect).GetSingleEntity(); } }
    /// <summary>
    /// Has a precondition that hasAcademyHeroSelect is true, because otherwise the entity is null
    /// and reading its component fails.
    /// </summary>
    public AcademyHeroSelectComponent academyHeroSelect { get { return academyHeroSelectEntity.academyHeroSelect; } }
    /// <summary>
    /// Tests for the entity rather than the component, which is equivalent here because the entity
    /// is found by matching that component.
    /// </summary>
    public bool hasAcademyHeroSelect { get { return academyHeroSelectEntity != null; } }

    /// <summary>
    /// Creates a new entity with this component as its only one. The entity is returned so the
    /// caller can attach more data, but Remove later destroys it along with that data.
    /// </summary>
    public GameEntity SetAcademyHeroSelect(string newType) {
        if (hasAcademyHeroSelect) {
            // Throws before any entity is created, so a failed call leaves the context unchanged.
            throw new Entitas.EntitasException("Could not set AcademyHeroSelect!\n" + this + " already has an entity with AcademyHeroSelectComponent!",
                "You should check if the context already has a academyHeroSelectEntity before setting it or use context.ReplaceAcademyHeroSelect().");
        }
        var entity = CreateEntity();
        entity.AddAcademyHeroSelect(newType);
        return entity;
    }

    /// <summary>
    /// Acts as an upsert. The first call, with none present, goes through SetAcademyHeroSelect and
    /// creates the entity. A later call replaces the component on that same entity, so the entity
    /// count stays at one.
    /// </summary>
    public void ReplaceAcademyHeroSelect(string newType) {
        var entity = academyHeroSelectEntity;
        if (entity == null) {
            entity = SetAcademyHeroSelect(newType);
        } else {
            entity.ReplaceAcademyHeroSelect(newType);
        }
    }

    /// <summary>
    /// Destroys the whole entity, not just the component. It requires an existing entity, so check
    /// hasAcademyHeroSelect first.
    /// </summary>
    public void RemoveAcademyHeroSelect() {
        academyHeroSelectEntity.Destroy();
    }

    /// <summary>
    /// Follows the same single-entity lookup, so the arena data is valid only while hasArena is
    /// true.
    /// </summary>
    public GameEntity arenaEntity { get { return GetGroup(GameMatcher.Arena).GetSingleEntity(); } }
    public ArenaComponent arena { get { return arenaEntity.arena; } }
    public bool hasArena { get { return arenaEntity != null; } }

    /// <summary>
    /// Passes the id, the current level and the trophy count needed for the next level to AddArena
    /// in that order. It throws if an arena entity already exists.
    /// </summary>
    public GameEntity SetArena(string newCurrentId, int newCurrentLevel, int newRequiredTrophyForNextLevel) {
        if (hasArena) {
            throw new Entitas.EntitasException("Could not set Arena!\n" + this + " already has an entity with ArenaComponent!",
                "You should check if the context already has a arenaEntity before setting it or use context.ReplaceArena().");
        }
        var entity = CreateEntity();
        entity.AddArena(newCurrentId, newCurrentLevel, newRequiredTrophyForNextLevel);
        return entity;
    }

    /// <summary>
    /// With no arena, ReplaceArena("a", 1, 100) creates the entity. A following ReplaceArena("a",
    /// 2, 250) swaps the component's values on that same entity rather than adding a second one.
    /// </summary>
    public void ReplaceArena(string newCurrentId, int newCurrentLevel, int newRequiredTrophyForNextLevel) {
        var entity = arenaEntity;
        if (entity == null) {
            entity = SetArena(newCurrentId, newCurrentLevel, newRequiredTrophyForNextLevel);
        } else {
            entity.ReplaceArena(newCurrentId, newCurrentLevel, newRequiredTrophyForNextLevel);
        }
    }

    /// <summary>
    /// Requires hasArena to be true, and it removes every component on that entity.
    /// </summary>
    public void RemoveArena() {
        arenaEntity.Destroy();
    }

    /// <summary>
    /// Serves as a tag with no data, so its presence on an entity is the whole state.
    /// </summary>
    public GameEntity battleActiveEntity { get { return GetGroup(GameMatcher.BattleActive).GetSingleEntity(); } }

    public bool isBattleActive {
        get { return battleActiveEntity != null; }
        // Works as a toggle that never makes duplicates. For true with no entity, true != false,
        // so an entity is created. For true with an entity, true == true, so nothing happens. For
        // false with an entity, the entity is destroyed. For false with none, nothing happens.
        set {
            var entity = battleActiveEntity;
            if (value != (entity != null)) {
                if (value) {
                    // Creates a new entity whose only content is the tag. Because isBattleActive
                    // is then true, a second assignment of true is skipped.
                    CreateEntity().isBattleActive = true;
                } else {
                    // Destroys the entity itself, so any other components placed on it go with it.
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity battleCompletedEntity { get { return GetGroup(GameMatcher.BattleCompleted).GetSingleEntity(); } }
    /// <summary>
    /// Reads through battleCompletedEntity and needs hasBattleCompleted to be true.
    /// </summary>
    public BrataRen.RaidNation.Battle.BattleCompletedComponent battleCompleted { get { return battleCompletedEntity.battleCompleted; } }
    public bool hasBattleCompleted { get { return battleCompletedEntity != null; } }

    /// <summary>
    /// Records the battle outcome as a single bool on a new entity. It throws if one already
    /// exists, so a second result must use ReplaceBattleCompleted.
    /// </summary>
    public GameEntity SetBattleCompleted(bool newIsWin) {
        if (hasBattleCompleted) {
            throw new Entitas.EntitasException("Could not set BattleCompleted!\n" + this + " already has an entity with BrataRen.RaidNation.Battle.BattleCompletedComponent!",
                "You should check if the context already has a battleCompletedEntity before setting it or use context.ReplaceBattleCompleted().");
        }
        var entity = CreateEntity();
        entity.AddBattleCompleted(newIsWin);
        return entity;
    }

    public void ReplaceBattleCompleted(bool newIsWin) {
        var entity = battleCompletedEntity;
        if (entity == null) {
            entity = SetBattleCompleted(newIsWin);
        } else {
            entity.ReplaceBattleCompleted(newIsWin);
        }
    }

    public void RemoveBattleCompleted() {
        battleCompletedEntity.Destroy();
    }

    /// <summary>
    /// Finds the entity that holds the battle's names, armies and start time, looked up in the same
    /// one-entity-only way.
    /// </summary>
    public GameEntity battleInfoEntity { get { return GetGroup(GameMatcher.BattleInfo).GetSingleEntity(); } }
    public BrataRen.RaidNation.Battle.BattleInfoComponent battleInfo { get { return battleInfoEntity.battleInfo; } }
    public bool hasBattleInfo { get { return battleInfoEntity != null; } }

    /// <summary>
    /// Passes all four values to AddBattleInfo unchanged. The start time is a float and receives no
    /// conversion here.
    /// </summary>
    public GameEntity SetBattleInfo(string newOpponentName, string newUserArmy, string newOpponentArmy, float newBattleStartTime) {
        if (hasBattleInfo) {
            throw new Entitas.EntitasException("Could not set BattleInfo!\n" + this + " already has an entity with BrataRen.RaidNation.Battle.BattleInfoComponent!",
                "You should check if the context already has a battleInfoEntity before setting it or use context.ReplaceBattleInfo().");
        }
        var entity = CreateEntity();
        entity.AddBattleInfo(newOpponentName, newUserArmy, newOpponentArmy, newBattleStartTime);
        return entity;
    }

    /// <summary>
    /// Replaces all four fields together, so any value that should stay the same must be passed
    /// again.
    /// </summary>
    public void ReplaceBattleInfo(string newOpponentName, string newUserArmy, string newOpponentArmy, float newBattleStartTime) {
        var entity = battleInfoEntity;
        if (entity == null) {
            entity = SetBattleInfo(newOpponentName, newUserArmy, newOpponentArmy, newBattleStartTime);
        } else {
            entity.ReplaceBattleInfo(newOpponentName, newUserArmy, newOpponentArmy, newBattleStartTime);
        }
    }

    public void RemoveBattleInfo() {
        battleInfoEntity.Destroy();
    }

    public GameEntity battleSessionEntity { get { return GetGroup(GameMatcher.BattleSession).GetSingleEntity(); } }
    public BrataRen.RaidNation.Battle.BattleSessionComponent battleSession { get { return battleSessionEntity.battleSession; } }
    public bool hasBattleSession { get { return battleSessionEntity != null; } }

    /// <summary>
    /// Stores the session data object given by the caller. It throws if a session entity is already
    /// present.
    /// </summary>
    public GameEntity SetBattleSession(BrataRen.RaidNation.Battle.BattleSessionData newData) {
        if (hasBattleSession) {
            throw new Entitas.EntitasException("Could not set BattleSession!\n" + this + " already has an entity with BrataRen.RaidNation.Battle.BattleSessionComponent!",
                "You should check if the context already has a battleSessionEntity before setting it or use context.ReplaceBattleSession().");
        }
        var entity = CreateEntity();
        entity.AddBattleSession(newData);
        return entity;
    }

    /// <summary>
    /// Updates the existing session entity in place when there is one, or creates it via
    /// SetBattleSession when there is none.
    /// </summary>
    public void ReplaceBattleSession(BrataRen.RaidNation.Battle.BattleSessionData newData) {
        var entity = battleSessionEntity;
        if (entity == null) {
            entity = SetBattleSession(newData);
        } else {
            entity.ReplaceBattleSession(newData);
        }
    }

    /// <summary>
    /// Requires hasBattleSession. Destroying the entity ends the session state for every reader of
    /// battleSession.
    /// </summary>
    public void RemoveBattleSession() {
        battleSessionEntity.Destroy();
    }

    public GameEntity cameraEntity { get { return GetGroup(GameMatcher.Camera).GetSingleEntity(); } }
    public CameraComponent camera { get { return cameraEntity.camera; } }
    public bool hasCamera { get { return cameraEntity != null; } }

    /// <summary>
    /// Keeps a reference to a Unity Camera on a new entity. The Camera parameter is not checked, so
    /// a null camera is stored as given.
    /// </summary>
    public GameEntity SetCamera(UnityEngine.Camera newComp) {
        if (hasCamera) {
            throw new Entitas.EntitasException("Could not set Camera!\n" + this + " already has an entity with CameraComponent!",
                "You should check if the context already has a cameraEntity before setting it or use context.ReplaceCamera().");
        }
        var entity = CreateEntity();
        entity.AddCamera(newComp);
        return entity;
    }

    public void ReplaceCamera(UnityEngine.Camera newComp) {
        var entity = cameraEntity;
        if (entity == null) {
            entity = SetCamera(newComp);
        } else {
            entity.ReplaceCamera(newComp);
        }
    }

    public void RemoveCamera() {
        cameraEntity.Destroy();
    }

    public GameEntity campAreaEntity { get { return GetGroup(GameMatcher.CampArea).GetSingleEntity(); } }

    /// <summary>
    /// Applies the tag rule of isBattleActive: the entity is created only on the first true, and
    /// false destroys the whole entity.
    /// </summary>
    public bool isCampArea {
        get { return campAreaEntity != null; }
        set {
            var entity = campAreaEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isCampArea = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity checkAutoBattleEntity { get { return GetGroup(GameMatcher.CheckAutoBattle).GetSingleEntity(); } }

    /// <summary>
    /// Uses the same idempotent toggle. Repeated true assignments keep one entity, and false with
    /// no entity does nothing.
    /// </summary>
    public bool isCheckAutoBattle {
        get { return checkAutoBattleEntity != null; }
        set {
            var entity = checkAutoBattleEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isCheckAutoBattle = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity chestAreaEntity { get { return GetGroup(GameMatcher.ChestArea).GetSingleEntity(); } }

    /// <summary>
    /// Uses the same create-on-true, destroy-on-false tag logic, independent of isCampArea. Both
    /// tags can be present at once on separate entities.
    /// </summary>
    public bool isChestArea {
        get { return chestAreaEntity != null; }
        set {
            var entity = chestAreaEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isChestArea = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity collectResourceEntity { get { return GetGroup(GameMatcher.CollectResource).GetSingleEntity(); } }
    public Game.Features.UI.Components.CollectResourceComponent collectResource { get { return collectResourceEntity.collectResource; } }
    public bool hasCollectResource { get { return collectResourceEntity != null; } }

    /// <summary>
    /// Stores a resource type string and an int amount. The amount is not checked, so zero or
    /// negative values are kept as given.
    /// </summary>
    public GameEntity SetCollectResource(string newResourceType, int newAmount) {
        if (hasCollectResource) {
            throw new Entitas.EntitasException("Could not set CollectResource!\n" + this + " already has an entity with Game.Features.UI.Components.CollectResourceComponent!",
                "You should check if the context already has a collectResourceEntity before setting it or use context.ReplaceCollectResource().");
        }
        var entity = CreateEntity();
        entity.AddCollectResource(newResourceType, newAmount);
        return entity;
    }

    /// <summary>
    /// Overwrites both the type and the amount on the existing entity, so calling it twice replaces
    /// the first values rather than adding the amounts together.
    /// </summary>
    public void ReplaceCollectResource(string newResourceType, int newAmount) {
        var entity = collectResourceEntity;
        if (entity == null) {
            entity = SetCollectResource(newResourceType, newAmount);
        } else {
            entity.ReplaceCollectResource(newResourceType, newAmount);
        }
    }

    public void RemoveCollectResource() {
        collectResourceEntity.Destroy();
    }

    public GameEntity enterBattleCmdEntity { get { return GetGroup(GameMatcher.EnterBattleCmd).GetSingleEntity(); } }

    /// <summary>
    /// Follows the usual tag setter, so setting it true while a command entity already exists does
    /// not create a second one.
    /// </summary>
    public bool isEnterBattleCmd {
        get { return enterBattleCmdEntity != null; }
        set {
            var entity = enterBattleCmdEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isEnterBattleCmd = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity loadBattleEntity { get { return GetGroup(GameMatcher.LoadBattle).GetSingleEntity(); } }
    public BrataRen.RaidNation.Battle.LoadBattleComponent loadBattle { get { return loadBattleEntity.loadBattle; } }
    public bool hasLoadBattle { get { return loadBattleEntity != null; } }

    /// <summary>
    /// Wraps the backend match data in a LoadBattle component on a new entity. It throws if one
    /// already exists.
    /// </summary>
    public GameEntity SetLoadBattle(BrataRen.RaidNation.Services.Backend.MatchData newData) {
        if (hasLoadBattle) {
            throw new Entitas.EntitasException("Could not set LoadBattle!\n" + this + " already has an entity with BrataRen.RaidNation.Battle.LoadBattleComponent!",
                "You should check if the context already has a loadBattleEntity before setting it or use context.ReplaceLoadBattle().");
        }
        var entity = CreateEntity();
        entity.AddLoadBattle(newData);
        return entity;
    }

    /// <summary>
    /// Creates the load request when none exists, or else replaces the match data on the existing
    /// entity.
    /// </summary>
    public void ReplaceLoadBattle(BrataRen.RaidNation.Services.Backend.MatchData newData) {
        var entity = loadBattleEntity;
        if (entity == null) {
            entity = SetLoadBattle(newData);
        } else {
            entity.ReplaceLoadBattle(newData);
        }
    }

    public void RemoveLoadBattle() {
        loadBattleEntity.Destroy();
    }

    public GameEntity moveToAreaEntity { get { return GetGroup(GameMatcher.MoveToArea).GetSingleEntity(); } }
    public BrataRen.RaidNation.Battle.MoveToAreaComponent moveToArea { get { return moveToAreaEntity.moveToArea; } }
    public bool hasMoveToArea { get { return moveToAreaEntity != null; } }

    /// <summary>
    /// Holds a fight flag and a float timer together. Both are passed to AddMoveToArea without
    /// change.
    /// </summary>
    public GameEntity SetMoveToArea(bool newIsFight, float newTimer) {
        if (hasMoveToArea) {
            throw new Entitas.EntitasException("Could not set MoveToArea!\n" + this + " already has an entity with BrataRen.RaidNation.Battle.MoveToAreaComponent!",
                "You should check if the context already has a moveToAreaEntity before setting it or use context.ReplaceMoveToArea().");
        }
        var entity = CreateEntity();
        entity.AddMoveToArea(newIsFight, newTimer);
        return entity;
    }

    /// <summary>
    /// Replaces the flag and the timer together, so updating only the timer still needs the current
    /// flag to be passed.
    /// </summary>
    public void ReplaceMoveToArea(bool newIsFight, float newTimer) {
        var entity = moveToAreaEntity;
        if (entity == null) {
            entity = SetMoveToArea(newIsFight, newTimer);
        } else {
            entity.ReplaceMoveToArea(newIsFight, newTimer);
        }
    }

    public void RemoveMoveToArea() {
        moveToAreaEntity.Destroy();
    }

    public GameEntity moveToAreaSpeedEntity { get { return GetGroup(GameMatcher.MoveToAreaSpeed).GetSingleEntity(); } }
    public BrataRen.RaidNation.Battle.MoveToAreaSpeedComponent moveToAreaSpeed { get { return moveToAreaSpeedEntity.moveToAreaSpeed; } }
    public bool hasMoveToAreaSpeed { get { return moveToAreaSpeedEntity != null; } }

    /// <summary>
    /// Keeps the speed on a separate entity from MoveToArea, so each can be set or removed on its
    /// own.
    /// </summary>
    public GameEntity SetMoveToAreaSpeed(float newSpeed) {
        if (hasMoveToAreaSpeed) {
            throw new Entitas.EntitasException("Could not set MoveToAreaSpeed!\n" + this + " already has an entity with BrataRen.RaidNation.Battle.MoveToAreaSpeedComponent!",
                "You should check if the context already has a moveToAreaSpeedEntity before setting it or use context.ReplaceMoveToAreaSpeed().");
        }
        var entity = CreateEntity();
        entity.AddMoveToAreaSpeed(newSpeed);
        return entity;
    }

    public void ReplaceMoveToAreaSpeed(float newSpeed) {
        var entity = moveToAreaSpeedEntity;
        if (entity == null) {
            entity = SetMoveToAreaSpeed(newSpeed);
        } else {
            entity.ReplaceMoveToAreaSpeed(newSpeed);
        }
    }

    /// <summary>
    /// Requires hasMoveToAreaSpeed. It leaves any MoveToArea entity untouched.
    /// </summary>
    public void RemoveMoveToAreaSpeed() {
        moveToAreaSpeedEntity.Destroy();
    }

    public GameEntity pickUpEntity { get { return GetGroup(GameMatcher.PickUp).GetSingleEntity(); } }

    /// <summary>
    /// Is independent of isPutDown in the code shown. Each tag has its own entity, and both can be
    /// true at once.
    /// </summary>
    public bool isPickUp {
        get { return pickUpEntity != null; }
        set {
            var entity = pickUpEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPickUp = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity putDownEntity { get { return GetGroup(GameMatcher.PutDown).GetSingleEntity(); } }

    /// <summary>
    /// Uses the same toggle rule: only a change of state creates or destroys an entity.
    /// </summary>
    public bool isPutDown {
        get { return putDownEntity != null; }
        set {
            var entity = putDownEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPutDown = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity selectedBuildingEntity { get { return GetGroup(GameMatcher.SelectedBuilding).GetSingleEntity(); } }

    /// <summary>
    /// Getter returns true if any single entity carries the tag, including one tagged outside this
    /// context helper. Setting it true here creates a new bare entity rather than tagging an
    /// existing one.
    /// </summary>
    public bool isSelectedBuilding {
        get { return selectedBuildingEntity != null; }
        set {
            var entity = selectedBuildingEntity;
            // Skips creation when some entity already has the tag. Setting false destroys that
            // entity, whatever other components it holds.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isSelectedBuilding = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity selectedUnitGroupEntity { get { return GetGroup(GameMatcher.SelectedUnitGroup).GetSingleEntity(); } }

    /// <summary>
    /// Follows the same rules as isSelectedBuilding. Setting false destroys the tagged entity
    /// itself.
    /// </summary>
    public bool isSelectedUnitGroup {
        get { return selectedUnitGroupEntity != null; }
        set {
            var entity = selectedUnitGroupEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isSelectedUnitGroup = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity unitInfoSelectEntity { get { return GetGroup(GameMatcher.UnitInfoSelect).GetSingleEntity(); } }
    public UnitInfoSelectComponent unitInfoSelect { get { return unitInfoSelectEntity.unitInfoSelect; } }
    public bool hasUnitInfoSelect { get { return unitInfoSelectEntity != null; } }

    /// <summary>
    /// Stores the unit uid string and whether the equipment tab is enabled. It throws if a unit
    /// info selection already exists.
    /// </summary>
    public GameEntity SetUnitInfoSelect(string newUnitUid, bool newEquipmentTabEnable) {
        if (hasUnitInfoSelect) {
            throw new Entitas.EntitasException("Could not set UnitInfoSelect!\n" + this + " already has an entity with UnitInfoSelectComponent!",
                "You should check if the context already has a unitInfoSelectEntity before setting it or use context.ReplaceUnitInfoSelect().");
        }
        var entity = CreateEntity();
        entity.AddUnitInfoSelect(newUnitUid, newEquipmentTabEnable);
        return entity;
    }

    /// <summary>
    /// Replaces both fields on the current selection entity, or creates it with them when no
    /// selection exists.
    /// </summary>
    public void ReplaceUnitInfoSelect(string newUnitUid, bool newEquipmentTabEnable) {
        var entity = unitInfoSelectEntity;
        if (entity == null) {
            entity = SetUnitInfoSelect(newUnitUid, newEquipmentTabEnable);
        } else {
            entity.ReplaceUnitInfoSelect(newUnitUid, newEquipmentTabEnable);
        }
    }

    public void RemoveUnitInfoSelect() {
        unitInfoSelectEntity.Destroy();
    }

    public GameEntity unitItemSelectEntity { get { return GetGroup(GameMatcher.UnitItemSelect).GetSingleEntity(); } }
    public UnitItemSelectComponent unitItemSelect { get { return unitItemSelectEntity.unitItemSelect; } }
    public bool hasUnitItemSelect { get { return unitItemSelectEntity != null; } }

    /// <summary>
    /// Uses an entity separate from UnitInfoSelect, so both selections can exist at once with
    /// different uids.
    /// </summary>
    public GameEntity SetUnitItemSelect(string newUnitUid) {
        if (hasUnitItemSelect) {
            throw new Entitas.EntitasException("Could not set UnitItemSelect!\n" + this + " already has an entity with UnitItemSelectComponent!",
                "You should check if the context already has a unitItemSelectEntity before setting it or use context.ReplaceUnitItemSelect().");
        }
        var entity = CreateEntity();
        entity.AddUnitItemSelect(newUnitUid);
        return entity;
    }

    /// <summary>
    /// Retargets the item selection to another uid without creating a second entity.
    /// </summary>
    public void ReplaceUnitItemSelect(string newUnitUid) {
        var entity = unitItemSelectEntity;
        if (entity == null) {
            entity = SetUnitItemSelect(newUnitUid);
        } else {
            entity.ReplaceUnitItemSelect(newUnitUid);
        }
    }

    /// <summary>
    /// Requires hasUnitItemSelect to be true. It destroys the selection entity together with any
    /// data added to it through the entity returned by SetUnitItemSelect.
    /// </summary>
    public void RemoveUnitItemSelect() {
        unitItemSelectEntity.Destroy();
    }
}
