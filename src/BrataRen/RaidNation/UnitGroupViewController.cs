/*
 * Drives the view of a unit group entity. It listens to that entity's pickup, drag, battle, level,
 * selection, enemy and equipment events, and to currency and item events on the shared player data
 * entity. Show turns on physics and draws the level badge. Two badges are recomputed whenever any
 * relevant event fires: a level sprite that shows whether the next meat upgrade is affordable, and
 * an item badge. Picking up a group lifts it to the foreground and pauses its physics. Selecting a
 * group opens the unit info popup.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation
{
	/// <summary>
	/// Another quick way to create view is to extend existing <see cref="BaseViewController"/>, 
	/// this way you have access to all basic entity listeners, and create your custom listeners too.
	/// </summary>
	public class UnitGroupViewController : BaseViewController, IPickUpListener,
        IPickUpRemovedListener, IDraggableListener, IInBattleListener, ILevelListener,
        ISelectedUnitGroupListener, ISelectedUnitGroupRemovedListener, IBattleStartCountdownListener,
        IBattleStartCountdownRemovedListener, ICurrencyListener, IEnemyListener, IEquipmentListener, IItemsListener
	{
        /// <summary>
        /// The level badge shows on Show and during the battle start countdown, and hides once the
        /// group is in battle or the countdown ends.
        /// </summary>
        [SerializeField] private GameObject unitLevelContainer;
        [SerializeField] private GameObject unitItemContainer;
        /// <summary>
        /// CheckUpgradeable swaps this sprite between upgradeableSprite and notUpgradeableSprite.
        /// </summary>
        [SerializeField] private SpriteRenderer unitLevelSprite;
        [SerializeField] private Sprite upgradeableSprite, notUpgradeableSprite;
        [SerializeField] private TextMeshPro unitLevelText;
        /// <summary>
        /// Fetched in Show, so the pickup and drag callbacks depend on Show having run first.
        /// </summary>
        private PhysicsBody body;

        /// <summary>
        /// When entity is created, this overriden method will be called so you have an opportunity
        /// to Register any other listeners.
        /// <para>
        /// If you are using default listeners, <see cref="BaseViewController"/> prefab is sufficient
        /// </para>
        /// 
        /// </summary>
        /// <param name="e">Entity linked to this GameObject view</param>
        public override void RegisterListeners(GameEntity e) 
		{
			base.RegisterListeners(e);
            e.AddPickUpListener(this);
            e.AddPickUpRemovedListener(this);
            e.AddDraggableListener(this);
            e.AddInBattleListener(this);
            e.AddLevelListener(this);
            e.AddSelectedUnitGroupListener(this);
            e.AddSelectedUnitGroupRemovedListener(this);
            e.AddBattleStartCountdownListener(this);
            e.AddBattleStartCountdownRemovedListener(this);
            e.AddEnemyListener(this);
            e.AddEquipmentListener(this);
            // These listeners sit on the player data entity, which this view does not own, so
            // OnDestroyed removes them explicitly.
            var playerEntity = Contexts.sharedInstance.player.playerDataEntity;
            playerEntity.AddCurrencyListener(this);
            playerEntity.AddItemsListener(this);

        }

        public override void Show(bool animated)
        {
            base.Show(animated);
            body = GetComponent<PhysicsBody>();
            body.SetSimulated(true);
            unitLevelText.text = gameEntity.level.value.ToString();
            unitLevelContainer.SetActive(true);
            // Both badges are computed once here; after that, only the listener callbacks refresh
            // them.
            CheckUpgradeable();
            UpdateItemBadge();
        }

        public override void OnDestroyed(GameEntity entity)
        {
            base.OnDestroyed(entity);

            var playerEntity = Contexts.sharedInstance.player.playerDataEntity;
            playerEntity.RemoveCurrencyListener(this);
            playerEntity.RemoveItemsListener(this);
        }

        public void OnPickUp(GameEntity entity)
        {
            SetForegroundSortingOrder(true);
            body.SetSimulated(false);
            // Outside the BotEditor scene, and only while the heroes popup is not already showing,
            // a new UI entity flagged isHeroPopupUi requests that popup.
            if (SceneManager.GetActiveScene().name != "BotEditor" && !Main.Instance.menuManager.IsPresentingPopup<MenuSystem.HeroesPopup>())
            {
                Contexts.sharedInstance.ui.CreateEntity().isHeroPopupUi = true;
            }
        }

        public void OnPickUpRemoved(GameEntity entity)
        {
            SetForegroundSortingOrder(false);
            body.SetSimulated(true);
        }

        /// <summary>
        /// Shifts sortingOrder by 1000 instead of setting it, so a pickup and a drop in pairs
        /// restore the original value: for example 5 becomes 1005, then 5 again.
        /// </summary>
        private void SetForegroundSortingOrder(bool foreground)
        {
            var layer = foreground ? 1000 : -1000;
            var name = foreground ? "Foreground" : "Default";
            var sortingGroup = GetComponent<SortingGroup>();
            sortingGroup.sortingLayerName = name;
            sortingGroup.sortingOrder = sortingGroup.sortingOrder + layer;
        }

        public void OnDraggable(GameEntity entity, GameEntity area, Vector2 offset, Vector2 size)
        {
            // The physics collider is resized to the drag size and offset carried by the event.
            body.SetCollider(size, offset);
        }

        public void OnInBattle(GameEntity entity)
        {
            unitLevelContainer.SetActive(false);
        }

        public void OnLevel(GameEntity entity, int value)
        {
            unitLevelText.text = gameEntity.level.value.ToString();
            CheckUpgradeable();
        }

        public void OnSelectedUnitGroup(GameEntity entity)
        {
            // A separate game entity carries this group's unit uid, plus a flag that is true only
            // when the info popup was not already open.
            var e = Contexts.sharedInstance.game.CreateEntity();
            e.AddUnitInfoSelect(gameEntity.unitGroup.unitUid, !Main.Instance.menuManager.IsPresentingPopup<MenuSystem.UnitInfoPopup>());
            if (SceneManager.GetActiveScene().name != "BotEditor")
            {
                Main.Instance.menuManager.Present<MenuSystem.UnitInfoPopup>();
            }
        }

        public void OnSelectedUnitGroupRemoved(GameEntity entity)
        {            
            // The popup closes only when no entity in the game context is still flagged as the
            // selected unit group.
            if (SceneManager.GetActiveScene().name != "BotEditor" && !Contexts.sharedInstance.game.isSelectedUnitGroup)
            {
                Main.Instance.menuManager.Close<MenuSystem.UnitInfoPopup>();
            }
        }

        public void OnBattleStartCountdown(GameEntity entity, float timer)
        {
            unitLevelContainer.SetActive(true);
        }

        public void OnBattleStartCountdownRemoved(GameEntity entity)
        {
            unitLevelContainer.SetActive(false);
        }

        public void OnCurrency(PlayerEntity entity, System.Collections.Generic.Dictionary<string, double> dict)
        {
            // A currency change can change both meat affordability and whether an item can be
            // upgraded, so both badges refresh.
            CheckUpgradeable();
            UpdateItemBadge();
        }

        /// <summary>
        /// Shows the upgradeable sprite only for a non-enemy group below its max level whose wallet
        /// can pay the meat cost of the next level; for example, a group at level 3 is priced for
        /// level 4. An entity without a unitGroup component keeps whatever sprite it had before.
        /// </summary>
        private void CheckUpgradeable()
        {
            var upgradeable = false;
            if(gameEntity.hasUnitGroup)
            {
                var maxLevel = gameEntity.GetMaxLevel();

                if (gameEntity.level.value < maxLevel && !gameEntity.isEnemy)
                {
                    var cost = GameServices.Stat.GetUpgradeMeatCost(gameEntity.id.value, gameEntity.level.value + 1);
                    if (GameServices.Wallet.CanAfford("meat", cost))
                    {
                        upgradeable = true;
                    }
                }
                unitLevelSprite.sprite = upgradeable ? upgradeableSprite : notUpgradeableSprite;
            }
        }

        public void OnEnemy(GameEntity entity)
        {
            CheckUpgradeable();
        }

        public void OnEquipment(GameEntity entity, System.Collections.Generic.Dictionary<string, ItemData> items)
        {
            UpdateItemBadge();
        }

        /// <summary>
        /// Shows the item badge for a non-enemy unit that has reached the first equipment unlock
        /// level and has an equipment component. The badge appears when the player owns usable
        /// items and the equipped count differs from the unlocked slot count, or when any equipped
        /// item can be upgraded. For example, 2 of 3 slots filled while owning items shows the
        /// badge.
        /// </summary>
        private void UpdateItemBadge()
        {
            var ownedItemCount = ItemHelper.GetUsableItems().Count;
            var showBadge = false;
            var config = ConfigManager.GetConfigEntity(gameEntity.id.value);
            //test if camp has item unlocked, then see if item slots are maxed out or item is upgradeable
            if (!gameEntity.isEnemy && gameEntity.level.value >= config.upgradeConfig.equipmentUnlockLevel[0] && gameEntity.hasEquipment)
            {
                var equipped = gameEntity.equipment.items;

                if (ownedItemCount > 0)
                {
                    // When the equipment items map is null, the null-conditional count is null,
                    // which compares unequal to any slot count, so the badge shows.
                    showBadge = (equipped?.Count != ItemHelper.GetUnlockSlotCount(
                                     gameEntity.id.value, gameEntity.level.value));
                }
                
                // A null items map becomes an empty one, so the loop is simply skipped.
                foreach (var item in equipped ?? new System.Collections.Generic.Dictionary<string, ItemData>())
                {
                    if (ItemHelper.IsItemUpgradeable(item.Key))
                    {
                        showBadge = true;
                        break;
                    }
                }
            }
        
            unitItemContainer.SetActive(showBadge);
        }
        
        public void OnItems(PlayerEntity entity, System.Collections.Generic.Dictionary<string, ItemData> dict)
        {
            UpdateItemBadge();
        }
	}
}
