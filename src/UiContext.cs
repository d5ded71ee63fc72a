/// <summary>
/// Entitas context for UiEntity, built with UiComponentsLookup's count and tables, a creation index
/// of 0 and SafeAERC reference counting. Each unique component gets a group-backed entity accessor,
/// which is null when no entity has the component, plus has, Set, Replace and Remove members. Set
/// throws EntitasException if an entity already holds the component, and Replace updates that
/// entity in place or falls back to Set. Remove destroys the whole entity, so an entity must exist,
/// and the component getters make the same assumption. The flag components DropHereUi and
/// HeroPopupUi are bool properties that create a flagged entity, or destroy the existing one, only
/// when the value actually changes.
/// </summary>
public sealed class UiContext : Entitas.Context<UiEntity> {

    public UiContext()
        : base(
            UiComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Ui",
                UiComponentsLookup.componentNames,
                UiComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    public UiEntity battleCompletedUiEntity { get { return GetGroup(UiMatcher.BattleCompletedUi).GetSingleEntity(); } }
    public BattleCompletedUiComponent battleCompletedUi { get { return battleCompletedUiEntity.battleCompletedUi; } }
    public bool hasBattleCompletedUi { get { return battleCompletedUiEntity != null; } }

    public UiEntity SetBattleCompletedUi(bool newIsWin, RewardsData newRewards) {
        if (hasBattleCompletedUi) {
            throw new Entitas.EntitasException("Could not set BattleCompletedUi!\n" + this + " already has an entity with BattleCompletedUiComponent!",
                "You should check if the context already has a battleCompletedUiEntity before setting it or use context.ReplaceBattleCompletedUi().");
        }
        var entity = CreateEntity();
        entity.AddBattleCompletedUi(newIsWin, newRewards);
        return entity;
    }

    public void ReplaceBattleCompletedUi(bool newIsWin, RewardsData newRewards) {
        var entity = battleCompletedUiEntity;
        if (entity == null) {
            entity = SetBattleCompletedUi(newIsWin, newRewards);
        } else {
            entity.ReplaceBattleCompletedUi(newIsWin, newRewards);
        }
    }

    public void RemoveBattleCompletedUi() {
        battleCompletedUiEntity.Destroy();
    }

    public UiEntity dropHereUiEntity { get { return GetGroup(UiMatcher.DropHereUi).GetSingleEntity(); } }
    public bool isDropHereUi {
        get { return dropHereUiEntity != null; }
        set {
            var entity = dropHereUiEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isDropHereUi = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity equipmentSelectUiEntity { get { return GetGroup(UiMatcher.EquipmentSelectUi).GetSingleEntity(); } }
    public System.Linq.EquipmentSelectUiComponent equipmentSelectUi { get { return equipmentSelectUiEntity.equipmentSelectUi; } }
    public bool hasEquipmentSelectUi { get { return equipmentSelectUiEntity != null; } }

    public UiEntity SetEquipmentSelectUi(string newItemKey, int newItemElement) {
        if (hasEquipmentSelectUi) {
            throw new Entitas.EntitasException("Could not set EquipmentSelectUi!\n" + this + " already has an entity with System.Linq.EquipmentSelectUiComponent!",
                "You should check if the context already has a equipmentSelectUiEntity before setting it or use context.ReplaceEquipmentSelectUi().");
        }
        var entity = CreateEntity();
        entity.AddEquipmentSelectUi(newItemKey, newItemElement);
        return entity;
    }

    public void ReplaceEquipmentSelectUi(string newItemKey, int newItemElement) {
        var entity = equipmentSelectUiEntity;
        if (entity == null) {
            entity = SetEquipmentSelectUi(newItemKey, newItemElement);
        } else {
            entity.ReplaceEquipmentSelectUi(newItemKey, newItemElement);
        }
    }

    public void RemoveEquipmentSelectUi() {
        equipmentSelectUiEntity.Destroy();
    }

    public UiEntity genericPopupEntity { get { return GetGroup(UiMatcher.GenericPopup).GetSingleEntity(); } }
    public GenericPopupComponent genericPopup { get { return genericPopupEntity.genericPopup; } }
    public bool hasGenericPopup { get { return genericPopupEntity != null; } }

    public UiEntity SetGenericPopup(string newTitle, string newDescription, string newButtonText, System.Action newOnClose) {
        if (hasGenericPopup) {
            throw new Entitas.EntitasException("Could not set GenericPopup!\n" + this + " already has an entity with GenericPopupComponent!",
                "You should check if the context already has a genericPopupEntity before setting it or use context.ReplaceGenericPopup().");
        }
        var entity = CreateEntity();
        entity.AddGenericPopup(newTitle, newDescription, newButtonText, newOnClose);
        return entity;
    }

    public void ReplaceGenericPopup(string newTitle, string newDescription, string newButtonText, System.Action newOnClose) {
        var entity = genericPopupEntity;
        if (entity == null) {
            entity = SetGenericPopup(newTitle, newDescription, newButtonText, newOnClose);
        } else {
            entity.ReplaceGenericPopup(newTitle, newDescription, newButtonText, newOnClose);
        }
    }

    public void RemoveGenericPopup() {
        genericPopupEntity.Destroy();
    }

    public UiEntity heroPopupUiEntity { get { return GetGroup(UiMatcher.HeroPopupUi).GetSingleEntity(); } }
    public bool isHeroPopupUi {
        get { return heroPopupUiEntity != null; }
        set {
            var entity = heroPopupUiEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isHeroPopupUi = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity levelUpUiEntity { get { return GetGroup(UiMatcher.LevelUpUi).GetSingleEntity(); } }
    public LevelUpUiComponent levelUpUi { get { return levelUpUiEntity.levelUpUi; } }
    public bool hasLevelUpUi { get { return levelUpUiEntity != null; } }

    public UiEntity SetLevelUpUi(long newGold, int newMeat, int newToken) {
        if (hasLevelUpUi) {
            throw new Entitas.EntitasException("Could not set LevelUpUi!\n" + this + " already has an entity with LevelUpUiComponent!",
                "You should check if the context already has a levelUpUiEntity before setting it or use context.ReplaceLevelUpUi().");
        }
        var entity = CreateEntity();
        entity.AddLevelUpUi(newGold, newMeat, newToken);
        return entity;
    }

    public void ReplaceLevelUpUi(long newGold, int newMeat, int newToken) {
        var entity = levelUpUiEntity;
        if (entity == null) {
            entity = SetLevelUpUi(newGold, newMeat, newToken);
        } else {
            entity.ReplaceLevelUpUi(newGold, newMeat, newToken);
        }
    }

    public void RemoveLevelUpUi() {
        levelUpUiEntity.Destroy();
    }

    public UiEntity newArenaUiEntity { get { return GetGroup(UiMatcher.NewArenaUi).GetSingleEntity(); } }
    public NewArenaUiComponent newArenaUi { get { return newArenaUiEntity.newArenaUi; } }
    public bool hasNewArenaUi { get { return newArenaUiEntity != null; } }

    public UiEntity SetNewArenaUi(int newHeart) {
        if (hasNewArenaUi) {
            throw new Entitas.EntitasException("Could not set NewArenaUi!\n" + this + " already has an entity with NewArenaUiComponent!",
                "You should check if the context already has a newArenaUiEntity before setting it or use context.ReplaceNewArenaUi().");
        }
        var entity = CreateEntity();
        entity.AddNewArenaUi(newHeart);
        return entity;
    }

    public void ReplaceNewArenaUi(int newHeart) {
        var entity = newArenaUiEntity;
        if (entity == null) {
            entity = SetNewArenaUi(newHeart);
        } else {
            entity.ReplaceNewArenaUi(newHeart);
        }
    }

    public void RemoveNewArenaUi() {
        newArenaUiEntity.Destroy();
    }

    public UiEntity selectItemUiEntity { get { return GetGroup(UiMatcher.SelectItemUi).GetSingleEntity(); } }
    public System.Linq.SelectItemUiComponent selectItemUi { get { return selectItemUiEntity.selectItemUi; } }
    public bool hasSelectItemUi { get { return selectItemUiEntity != null; } }

    public UiEntity SetSelectItemUi(string newItemKey) {
        if (hasSelectItemUi) {
            throw new Entitas.EntitasException("Could not set SelectItemUi!\n" + this + " already has an entity with System.Linq.SelectItemUiComponent!",
                "You should check if the context already has a selectItemUiEntity before setting it or use context.ReplaceSelectItemUi().");
        }
        var entity = CreateEntity();
        entity.AddSelectItemUi(newItemKey);
        return entity;
    }

    public void ReplaceSelectItemUi(string newItemKey) {
        var entity = selectItemUiEntity;
        if (entity == null) {
            entity = SetSelectItemUi(newItemKey);
        } else {
            entity.ReplaceSelectItemUi(newItemKey);
        }
    }

    public void RemoveSelectItemUi() {
        selectItemUiEntity.Destroy();
    }

    public UiEntity upgradePopupUiEntity { get { return GetGroup(UiMatcher.UpgradePopupUi).GetSingleEntity(); } }
    public Game.Features.UI.Components.UpgradePopupUiComponent upgradePopupUi { get { return upgradePopupUiEntity.upgradePopupUi; } }
    public bool hasUpgradePopupUi { get { return upgradePopupUiEntity != null; } }

    public UiEntity SetUpgradePopupUi(string newUnitType) {
        if (hasUpgradePopupUi) {
            throw new Entitas.EntitasException("Could not set UpgradePopupUi!\n" + this + " already has an entity with Game.Features.UI.Components.UpgradePopupUiComponent!",
                "You should check if the context already has a upgradePopupUiEntity before setting it or use context.ReplaceUpgradePopupUi().");
        }
        var entity = CreateEntity();
        entity.AddUpgradePopupUi(newUnitType);
        return entity;
    }

    public void ReplaceUpgradePopupUi(string newUnitType) {
        var entity = upgradePopupUiEntity;
        if (entity == null) {
            entity = SetUpgradePopupUi(newUnitType);
        } else {
            entity.ReplaceUpgradePopupUi(newUnitType);
        }
    }

    public void RemoveUpgradePopupUi() {
        upgradePopupUiEntity.Destroy();
    }
}
