/*
 * A popup titled with a unit type that it reads once from the UI context's upgrade popup entity.
 * Start wires the back button, drag handling and the put-down, player-units and currency
 * listeners, using entities the popup owns. OnDestroy releases these. OnBeforeAppear takes the
 * unit type, destroys that UI entity and calls UpdateList. UpdateList sets the title and clears
 * the list, and every listener event runs it again.
 */
using System.Collections.Generic;
using BrataRen.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    public class EditorUpgradePopup : Menu, IPutDownListener, IPlayerUnitsListener, ICurrencyListener
    {
        public ListController HeroSelectListController;

        [SerializeField]
        private Button backButton;
        
        [SerializeField]
        private TextMeshProUGUI titleText;

        private string unitType;
        public ExtendedScrollRect ScrollRect;

        private GameEntity gameEntity;
        private PlayerEntity playerEntity;

        public EditorUpgradePopup()
        {
        }

        private void Start()
        {
            backButton.onClick.AddListener(OnBackButton);
            
            ScrollRect.onDragStart += OnObjectSelected;
            // Items already marked placed are refused as drag sources.
            ScrollRect.RegisterIsDraggable(IsDraggable);
            
            gameEntity = Contexts.sharedInstance.game.CreateEntity();
            gameEntity.AddPutDownListener(this);
            
            playerEntity = Contexts.sharedInstance.player.CreateEntity();
            playerEntity.AddPlayerUnitsListener(this);
            // Currency changes are registered on the same player entity as the units listener, so
            // destroying it in OnDestroy removes both.
            playerEntity.AddCurrencyListener(this);
        }

        private void OnBackButton()
        {
            menuManager.Close<EditorUpgradePopup>();
        }

        private bool IsDraggable(GameObject go)
        {
            EditorSelectItem heroItem = go.GetComponent<EditorSelectItem>();
            return heroItem != null && !heroItem.IsPlaced;
        }

        private void OnObjectSelected(GameObject obj, Vector3 position)
        {
            EditorSelectItem heroItem = obj.GetComponent<EditorSelectItem>();

            if (heroItem != null)
            {
            }
        }

        private void OnDestroy()
        {
            ScrollRect.onDragStart -= OnObjectSelected;
            backButton.onClick.RemoveAllListeners();
            gameEntity.Destroy();
            playerEntity.Destroy();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();

            // The unique upgrade popup UI entity must exist when the popup appears, or this access
            // fails. It is destroyed right after reading, so each opening consumes it once.
            unitType = Contexts.sharedInstance.ui.upgradePopupUiEntity.upgradePopupUi.unitType;
            Contexts.sharedInstance.ui.upgradePopupUiEntity.Destroy();
            
            UpdateList();
        }

        private List<string> GetAllUnitIds() {
            List<string> unitIds = new List<string>();
            ConfigEntity[] units = ConfigManager.GetConfigEntities(ConfigMatcher.Hero);

            foreach (ConfigEntity unit in units) {
                unitIds.Add(unit.id.value);
            }
            
            return unitIds;
        }
        
        private void UpdateList()
        {
            // The title shows the unit type exactly as it was read in OnBeforeAppear.
            titleText.text = unitType;
            
            HeroSelectListController.ClearList();
        }

        public void OnPutDown(GameEntity entity) {
            UpdateList();
        }

        public void OnPlayerUnits(PlayerEntity entity, Dictionary<string, HeroData> heroes) {
            UpdateList();
        }

        /// <summary>
        /// The currency dictionary is not read; any currency change only reruns UpdateList.
        /// </summary>
        public void OnCurrency(PlayerEntity entity, Dictionary<string, double> dict) {
            UpdateList();
        }
    }
}
