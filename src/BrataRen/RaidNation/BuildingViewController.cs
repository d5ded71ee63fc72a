/*
 * Presents a building entity. It swaps in the pooled prefab for the current level and opens an
 * upgrade panel on selection. It shows a storage indicator for resource factories and badges
 * counting affordable upgrades or summons. Entity events (building, level, selection, resource
 * factory) and player events (currency, items) funnel into UpdateView, UpdateLevelBadge and
 * UpdateItemBadge. These recompute from the entity's and wallet's current state rather than from
 * the event arguments. A tutorial finger is raised by the resource-factory path and hidden on
 * factory selection, or when the step event finds fingers disallowed. Player listeners added in
 * RegisterListeners are removed in OnDestroy.
 */
using System.Collections.Generic;
using BrataRen.Framework.Core;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using Nakama;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.RaidNation
{
    public class BuildingViewController : BaseViewController, IBuildingListener, ILevelListener,
        ISelectedBuildingListener, IResourceFactoryListener, ISelectedBuildingRemovedListener, ICurrencyListener,
        IItemsListener

    {
        /// <summary>
        /// Hashed once; the animator bool is set when storage equals capacity.
        /// </summary>
        private static readonly int Full = Animator.StringToHash("full");

        [SerializeField] GameObject resourceReadyContainer;
        [SerializeField] GameObject summonHeroContainer;
        [SerializeField] private Image heroCurrencyFill;
        [SerializeField] private TextMeshProUGUI heroCurrencyText;
        [SerializeField] private TextMeshProUGUI resourceAmountText;

        [SerializeField] private GameObject upgradeContainer;
        [SerializeField] private Button upgradeButton;
        [SerializeField] private TextMeshProUGUI upgradeGoldText;
        [SerializeField] private TextMeshProUGUI upgradeText;
        [SerializeField] private TextMeshProUGUI levelBadgeText;
        [SerializeField] private TextMeshProUGUI itemBadgeText;
        [SerializeField] private TextMeshProUGUI fullText;

        [SerializeField] private TextMeshPro buildingText;

        [SerializeField] GameObject container;
        [SerializeField] GameObject upgradeLevelBadge;
        [SerializeField] GameObject upgradeItemBadge;
        [SerializeField] Image meatFill;
        [SerializeField] Animator meatAnimator;
        [SerializeField] Color32 meatProgressColor;
        [SerializeField] Color32 meatFullColor;
        [SerializeField] private GameObject fingerImage;
        [SerializeField] Image upgradeImage;
        [SerializeField] private Sprite activeSprite;
        [SerializeField] private Sprite disabledSprite;

        
        
        /// <summary>
        /// Pooled prefab instance for currentLevel; currentLevel starts at 0, so the first
        /// UpdateView always builds a view.
        /// </summary>
        GameObject viewGo;
        int currentLevel;

        private void Awake()
        {
            upgradeButton.onClick.AddListener(OnClickedUpgradeButton);
            // Subscribed for the object's lifetime and removed in OnDestroy.
            BrataRen.Framework.Core.EventSystem.EventDispatcher.AddEventListener("step_changed", TutorialTriggered);
        }

        private void OnDestroy()
        {
            upgradeButton.onClick.RemoveListener(OnClickedUpgradeButton);
            BrataRen.Framework.Core.EventSystem.EventDispatcher.RemoveEventListener("step_changed", TutorialTriggered);
            Contexts.sharedInstance.player.playerDataEntity.RemoveCurrencyListener(this);
            Contexts.sharedInstance.player.playerDataEntity.RemoveItemsListener(this);
        }

        private void TutorialTriggered(string i_eventtype, Dictionary<string, object> i_eventpayload)
        {
            if (!GameServices.TutorialManager.CanShowTutorialFingers())
            {
                fingerImage.gameObject.SetActive(false);
            }
        }

        private void OnClickedUpgradeButton()
        {
            // The button only flags the entity and dispatches the event; no level change or gold
            // spending happens here.
            gameEntity.isUpgrade = true;
            GameEvents.OnBuildingUpgraded.Dispatch();
           
        }

        public override void Show(bool animated)
        {
            // Builds the level prefab before showing; it returns early if the level is unchanged.
            UpdateView();

            base.Show(animated);

            if (gameEntity.hasResourceFactory && gameEntity.resourceFactory.storage > 0)
            {
                string formattedText = string.Empty;
                // Shows "FULL" when storage equals capacity, otherwise the count, e.g. 7 of 10
                // shows "7".
                formattedText = gameEntity.resourceFactory.storage == gameEntity.resourceFactory.capacity
                    ? "FULL"
                    : gameEntity.resourceFactory.storage.ToString();
                resourceAmountText.text = formattedText;
            }

            resourceReadyContainer.SetActive(gameEntity.hasResourceFactory && gameEntity.resourceFactory.storage > 0);

            // The upgrade panel always starts hidden; OnSelectedBuilding opens it.
            upgradeContainer.gameObject.SetActive(false);
            summonHeroContainer.SetActive(gameEntity.isSummoner);
        }

        public override void RegisterListeners(GameEntity e)
        {
            base.RegisterListeners(e);

            e.AddBuildingListener(this);
            e.AddLevelListener(this);
            e.AddSelectedBuildingListener(this);
            e.AddSelectedBuildingRemovedListener(this);
            e.AddResourceFactoryListener(this);

            var player = Contexts.sharedInstance.player.playerDataEntity;
            player.AddCurrencyListener(this);
            player.AddItemsListener(this);
        }

        public void OnBuilding(GameEntity entity, int position)
        {
            string formattedText = string.Empty;
            // The level label appears only when the config lists more than one upgrade cost;
            // otherwise the text is cleared.
            if (ConfigManager.GetConfigEntity(gameEntity).buildingConfig.upgradeCost.Length > 1)
            {
                formattedText = $" LVL {gameEntity.level.value}";
            }

            buildingText.text = formattedText;
        }

        public void OnLevel(GameEntity entity, int value)
        {
            UpdateView();

            // After a level change the panel closes if the next level cannot be upgraded to.
            if (!BuildingHelper.CanUpgrade(entity.id.value, entity.level.value + 1))
            {
                upgradeContainer.gameObject.SetActive(false);
            }
        }

        private void UpdateView()
        {
            var currLevel = gameEntity.level.value;

            // Same level means the existing instance stays, so repeated calls from Show and
            // OnLevel don't rebuild it.
            if (currentLevel == currLevel)
            {
                return;
            }

            if (viewGo != null)
            {
                // The old instance goes back to the pool before the new one is fetched.
                ObjectPool.GetInstance().ReturnObject(viewGo);
            }

            var config = ConfigManager.GetConfigEntity(gameEntity);
            // Prefabs are indexed by level minus one, so level 1 uses element 0 and the level must
            // be at least 1.
            var prefab = config.buildingConfig.prefab[currLevel - 1];
            currentLevel = currLevel;

            viewGo = ObjectPool.GetInstance().GetObject(prefab);
            // Parented and reset so the instance sits at the container's origin at unit scale.
            viewGo.transform.SetParent(container.transform);
            viewGo.transform.localPosition = Vector3.zero;
            viewGo.transform.localScale = Vector3.one;
            viewGo.SetActive(true);

            // Update text
            upgradeGoldText.text = BuildingHelper.GetUpgradeCost(gameEntity.id.value, gameEntity.level.value + 1)
                .ToString();
            // Upgrade labels name the next level.
            upgradeText.text = "UPGRADE\n LVL " + (gameEntity.level.value + 1);

            // Overwrites the label OnBuilding set, without OnBuilding's config check.
            buildingText.text = "LVL " + gameEntity.level.value;

            UpdateLevelBadge();
        }

        public void OnSelectedBuilding(GameEntity entity)
        {
            // Cancels any running tween first, then pops the panel from scale 0 to 1 over 0.1 s.
            if (BuildingHelper.CanUpgrade(gameEntity.id.value, gameEntity.level.value + 1))
            {
                var cont = upgradeContainer.gameObject;
                LeanTween.cancel(cont);
                upgradeContainer.transform.localScale = Vector3.zero;
                cont.SetActive(true);
                LeanTween.scale(cont, Vector3.one, 0.1f);
            }

            GameEvents.OnBuildingSelected.Dispatch();
            // Selecting a factory hides the tutorial finger and stops its bobbing tween.
            if (entity.hasResourceFactory)
            {
                fingerImage.gameObject.SetActive(false);
                LeanTween.cancel(fingerImage);
            }

            UpdateLevelBadge();
        }

        public void OnResourceFactory(GameEntity entity, float time, int capacity, int storage)
        {
            resourceReadyContainer.SetActive(true);
            // The fill is elapsed time over the per-level interval (indexed level minus one), e.g.
            // time 3 of interval 12 gives 0.25; full storage forces 1.
            var interval = ConfigManager.GetConfigEntity(gameEntity).factoryConfig.interval[gameEntity.level.value - 1];
            bool isFull = gameEntity.resourceFactory.storage == gameEntity.resourceFactory.capacity;
            meatFill.fillAmount = isFull ? 1f : gameEntity.resourceFactory.time / interval;
            meatAnimator.gameObject.SetActive(gameEntity.resourceFactory.storage > 0f || isFull);

            var formattedText = gameEntity.resourceFactory.storage.ToString();
            fullText.gameObject.SetActive(isFull);

            resourceAmountText.text = formattedText;

            if (meatAnimator.gameObject.activeInHierarchy)
            {
                meatAnimator.SetBool(Full, gameEntity.resourceFactory.storage == gameEntity.resourceFactory.capacity);
            }

            // Raises the finger when storage exceeds 10% of capacity, e.g. 2/10 qualifies but 1/10
            // does not. It must not already be shown and the tutorial must allow it. It then bobs
            // between y 1.45 and 1.3 every 0.3 s, looping with no end (-1).
            if ((float) gameEntity.resourceFactory.storage / (float) gameEntity.resourceFactory.capacity > 0.1f &&
                !fingerImage.gameObject.activeInHierarchy &&
                GameServices.TutorialManager.CanShowTutorialFingers())
            {
                fingerImage.gameObject.SetActive(true);
                fingerImage.transform.localPosition = new Vector3(0f, 1.45f, 0f);
                LeanTween.moveLocal(fingerImage,
                    new Vector3(0f, 1.3f, 0f),
                    0.3f).setLoopPingPong(-1);
            }

            meatFill.color = isFull ? (Color) meatFullColor : meatProgressColor;
        }

        public void OnSelectedBuildingRemoved(GameEntity entity)
        {
            var cont = upgradeContainer.gameObject;
            // Cancels the pop-in tween so it cannot finish after the panel is hidden.
            LeanTween.cancel(cont);
            cont.SetActive(false);
        }

        public void OnCurrency(PlayerEntity entity, Dictionary<string, double> dict)
        {
            UpdateLevelBadge();
            UpdateItemBadge();
            
            var currency = GameServices.Wallet.GetCurrency("hero_currency");
            var cost = GameUtils.GetSummonCost();
            // The fill is capped at 1, e.g. 30 currency against cost 20 gives fill 1 and text
            // "30/20".
            heroCurrencyFill.fillAmount = Mathf.Min(1f, (float)currency / cost);
            heroCurrencyText.text = currency + "/" + cost; 
        }

        private void UpdateLevelBadge()
        {
            // Walks every level above the current one up to max, adding the cost of each
            // upgradable level to a running total. It counts how many running totals the gold
            // covers. E.g. level 2, costs 100 and 200, gold 250: 100 counts, 300 doesn't, so the
            // badge shows 1. Levels failing CanUpgrade add no cost.
            var maxLvl = BuildingHelper.GetMaxLevel(gameEntity.id.value);

            int upgradeCount = 0;
            int totalCost = 0;
            for (int i = gameEntity.level.value + 1; i <= maxLvl; i++)
            {
                if (BuildingHelper.CanUpgrade(gameEntity.id.value, i))
                {
                    totalCost += BuildingHelper.GetUpgradeCost(gameEntity.id.value, i);
                    if (GameServices.Wallet.CanAfford("gold", totalCost))
                    {
                        upgradeCount++;
                    }
                }
            }

            levelBadgeText.text = upgradeCount.ToString();
            upgradeLevelBadge.gameObject.SetActive(upgradeCount > 0);
            
            // The button is enabled only when at least one upgrade is affordable, and the sprite
            // mirrors that.
            upgradeButton.interactable = upgradeCount > 0;

            upgradeImage.sprite = upgradeButton.interactable ? activeSprite : disabledSprite;
        }

        private void UpdateItemBadge()
        {
            var upgradeableItemCount = 0;
            var playerUnits = Contexts.sharedInstance.player.playerDataEntity.playerUnits;
            var heroes = playerUnits.units;

            // A barrack counts, per hero: one if the equipped count differs from the unlocked slot
            // count and usable items exist, one per upgradeable equipped item, and one if meat
            // covers the next hero level (cost at least 0).
            if (gameEntity.isBarrack)
            {
                foreach (var entry in heroes)
                {
                    var heroMeatCost = GameServices.Stat.GetUpgradeMeatCost(entry.Value.id, entry.Value.level + 1);
                    var hasMeat = GameServices.Wallet.CanAfford("meat", heroMeatCost);

                    var canUnlockSlot = entry.Value.equipment.Count !=
                                        ItemHelper.GetUnlockSlotCount(entry.Value.id, entry.Value.level);

                    bool hasUnlockedItems = ItemHelper.GetUsableItems().Count > 0;
                    if (canUnlockSlot && hasUnlockedItems)
                    {
                        upgradeableItemCount++;
                    }

                    foreach (var item in entry.Value.equipment)
                    {
                        var canUpgradeItem = ItemHelper.IsItemUpgradeable(item.Key);
                        if (canUpgradeItem)
                        {
                            upgradeableItemCount++;
                        }
                    }

                    if (hasMeat && heroMeatCost >= 0)
                    {
                        upgradeableItemCount++;
                    }
                }
            }
            else if (gameEntity.isSummoner)
            {
                // A summoner simulates summons in sequence, each priced for the hero count so far.
                // It subtracts each cost until one is unaffordable. E.g. 50 currency with costs 20
                // then 30 counts 2 and leaves 0, which ends the loop.
                var currency = GameServices.Wallet.GetCurrency("hero_currency");
                var heroCount = playerUnits.units.Count;
                var i = 0;
                while (currency > 0)
                {
                    heroCount = playerUnits.units.Count + i;
                    if (currency >= GameUtils.GetSummonCost(heroCount))
                    {
                        currency -= GameUtils.GetSummonCost(heroCount);
                        upgradeableItemCount++;
                    }
                    else
                    {
                        break;
                    }

                    i++;
                }
            }

            itemBadgeText.text = (upgradeableItemCount).ToString();
            upgradeItemBadge.gameObject.SetActive(upgradeableItemCount > 0);
        }

        /// <summary>
        /// Item changes refresh only the item badge.
        /// </summary>
        public void OnItems(PlayerEntity entity, Dictionary<string, ItemData> dict)
        {
            UpdateItemBadge();
        }
    }
}
