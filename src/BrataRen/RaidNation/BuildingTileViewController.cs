/*
 * View for a purchasable building tile. It shows the farm-tile cost, pops up a buy panel when its
 * entity gains the selected-building component and hides it again when that is removed. A buy
 * click marks the entity for purchase. It also listens to the player's currency: while tutorial
 * fingers are allowed and gold covers the cost, a bouncing finger hint appears over the tile with
 * the highest position. The button and tutorial-step handlers are hooked in Awake, and the step
 * and currency listeners are removed in OnDestroy.
 */
using UnityEngine;
using BrataRen.Framework.Core.EventSystem;
using UnityEngine.UI;
using BrataRen.Prototype;
using TMPro;
using BrataRen.RaidNation.Services;
using System.Collections.Generic;

namespace BrataRen.RaidNation
{    
    public class BuildingTileViewController : BaseViewController, ISelectedBuildingListener, ISelectedBuildingRemovedListener,
    ICurrencyListener
    {
        [SerializeField] TextMeshPro text;
        [SerializeField] GameObject buyContainer;
        [SerializeField] Button buyButton;
        [SerializeField] TextMeshProUGUI buyText;
        [SerializeField] GameObject fingerImage = null;
        [SerializeField] Image buyImage;
        [SerializeField] Sprite activeSprite;
        [SerializeField] Sprite disabledSprite;
        void Awake()
        {
            buyButton.onClick.AddListener(OnClickedBuyButton);
            EventDispatcher.AddEventListener("step_changed", TutorialTriggered);
        }

        void OnDestroy()
        {
            EventDispatcher.RemoveEventListener("step_changed", TutorialTriggered);
            Contexts.sharedInstance.player.playerDataEntity.RemoveCurrencyListener(this);
        }

        void TutorialTriggered(string i_eventtype, Dictionary<string, object> i_eventpayload)
        {
            // The hint is only hidden here when the tutorial step changes; showing it again
            // happens only in OnCurrency.
            if (!GameServices.TutorialManager.CanShowTutorialFingers())
            {
                fingerImage.gameObject.SetActive(false);
            }
        }

        void OnClickedBuyButton()
        {
            // Flags the entity with the purchase-tile component for the systems to act on, then
            // broadcasts the purchase.
            gameEntity.isPurchaseTile = true;
            GameEvents.OnBuildingPurchased.Dispatch();
        }

        public override void Show(bool animated)
        {
            base.Show(animated);

            text.text = GameUtils.GetFarmTileCost().ToString();
            buyText.text = GameUtils.GetFarmTileCost().ToString();

            // The buy panel starts hidden each time the view is shown and appears only on
            // selection.
            buyContainer.gameObject.SetActive(false);
        }

        public override void RegisterListeners(GameEntity e)
        {
            base.RegisterListeners(e);
            e.AddSelectedBuildingListener(this);
            e.AddSelectedBuildingRemovedListener(this);
            Contexts.sharedInstance.player.playerDataEntity.AddCurrencyListener(this);
        }

        public void OnSelectedBuilding(GameEntity entity)
        {
            // The button is enabled only if the wallet holds enough gold for the tile cost, and
            // the sprite mirrors that state.
            buyButton.interactable = GameServices.Wallet.CanAfford("gold", GameUtils.GetFarmTileCost());
            buyImage.sprite = buyButton.interactable ? activeSprite : disabledSprite;

            GameObject container = buyContainer.gameObject;
            // Cancelling any running tween and resetting the scale to zero makes every reselection
            // replay the 0.1 s pop-in from nothing.
            LeanTween.cancel(container);
            buyContainer.transform.localScale = Vector3.zero;
            container.SetActive(true);
            LeanTween.scale(container, Vector3.one, 0.1f);

            GameEvents.OnBuildingTileSelected.Dispatch();
            // Selecting a tile dismisses the finger hint and stops its bounce.
            fingerImage.gameObject.SetActive(false);
            LeanTween.cancel(fingerImage);
        }

        public void OnSelectedBuildingRemoved(GameEntity entity)
        {
            GameObject container = buyContainer.gameObject;
            LeanTween.cancel(container);
            container.SetActive(false);
        }

        public void OnCurrency(PlayerEntity entity, Dictionary<string, double> dict)
        {
            // Labels refresh on every currency change, before any of the early returns below.
            text.text = GameUtils.GetFarmTileCost().ToString();
            buyText.text = GameUtils.GetFarmTileCost().ToString();

            if (gameEntity == null) return;
            if (!gameEntity.hasBuildingTile) return;
            // The tile at position 0 never gets the hint.
            if (gameEntity.buildingTile.position == 0) return;
            if (!GameServices.TutorialManager.CanShowTutorialFingers()) return;
            // When gold no longer covers the cost, a visible hint is hidden and its tween
            // cancelled.
            if (!GameServices.Wallet.CanAfford("gold", GameUtils.GetFarmTileCost()))
            {
                if (fingerImage.gameObject.activeInHierarchy)
                {
                    fingerImage.gameObject.SetActive(false);
                    LeanTween.cancel(fingerImage);
                }
                return;
            }

            // If the hint is already showing, returning here avoids starting a second looping
            // tween.
            if (fingerImage.gameObject.activeInHierarchy) return;

            GameEntity[] group = Contexts.sharedInstance.game.GetGroup(GameMatcher.BuildingTile).GetEntities();
            // Starting from Int32.MinValue lets any tile position win the scan. Tiles at 1, 2 and
            // 3 give 3, so only the tile at position 3 shows the finger.
            int highestPosition = System.Int32.MinValue;
            foreach (GameEntity ge in group)
            {
                int pos = ge.buildingTile.position;
                if (pos > highestPosition)
                {
                    highestPosition = pos;
                }
            }

            if (gameEntity.buildingTile.position == highestPosition)
            {
                fingerImage.gameObject.SetActive(true);
                fingerImage.transform.localPosition = new Vector3(0, 1.15f, 0);
                // Bounces between y 1.15 and 1.0 over 0.3 s each way; -1 loops until cancelled.
                LeanTween.moveLocal(fingerImage, new Vector3(0, 1.0f, 0), 0.3f).setLoopPingPong(-1);
            }
        }
    }
}
