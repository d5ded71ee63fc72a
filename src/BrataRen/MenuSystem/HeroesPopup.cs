using System.Collections.Generic;
using System.Linq;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Barracks popup: one card per owned hero, sorted by the chosen SortType. Dragging a card that
    /// is not placed yet out of the list deploys the hero through a UnitSelect entity; the list is
    /// rebuilt whenever the heroes or the camp change.
    /// </summary>
    public class HeroesPopup : Menu, IPlayerUnitsListener, ICampListener
    {
        public ListController HeroSelectListController;
        public ExtendedScrollRect ScrollRect;

        [SerializeField] private Button backButton;
        [SerializeField] private Button sortButton;
        [SerializeField] private TMPro.TextMeshProUGUI sortText;

        private SortType sortType;

        private void Start()
        {
            backButton.onClick.AddListener(OnBackButton);
            sortButton.onClick.AddListener(OnSortButton);

            ScrollRect.onDragStart += OnObjectSelected;
            ScrollRect.RegisterIsDraggable(IsDraggable);

            // Both events are broadcast, so fresh entities carry the listeners.
            PlayerEntity playerEntity = Contexts.sharedInstance.player.CreateEntity();
            playerEntity.AddPlayerUnitsListener(this);
            playerEntity.AddCampListener(this);
        }

        private void OnDestroy()
        {
            ScrollRect.onDragStart -= OnObjectSelected;
            backButton.onClick.RemoveAllListeners();
            sortButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateList();
        }

        protected override void OnAfterAppear()
        {
            base.OnAfterAppear();
            GameEvents.OnBarracksOpened.Dispatch(null);
        }

        private void OnBackButton()
        {
            AppServices.Audio.PlayEffect("tap");
            menuManager.Close<HeroesPopup>();
            GameEvents.OnBarracksClosed.Dispatch(null);
        }

        /// <summary>
        /// Cycles through the sort types; the tutorial keeps the order fixed until "new_unit" is done.
        /// </summary>
        private void OnSortButton()
        {
            if (!GameServices.TutorialManager.CanChangeSortTypeOfHeroesPopup())
            {
                return;
            }

            AppServices.Audio.PlayEffect("tap");
            sortType = (SortType)(((int)sortType + 1) % System.Enum.GetValues(typeof(SortType)).Length);
            UpdateList();
        }

        /// <summary>
        /// Only hero cards that are not placed in the camp may be dragged out of the list.
        /// </summary>
        private bool IsDraggable(GameObject go)
        {
            HeroSelectItem heroItem = go.GetComponent<HeroSelectItem>();
            return heroItem != null && !heroItem.IsPlaced;
        }

        /// <summary>
        /// A card dragged sideways out of the list asks for the hero's unit group at the drag position.
        /// </summary>
        private void OnObjectSelected(GameObject obj, Vector3 position)
        {
            HeroSelectItem heroItem = obj.GetComponent<HeroSelectItem>();
            if (heroItem != null)
            {
                Contexts.sharedInstance.game.CreateEntity().AddUnitSelect(heroItem.unitUid, position);
            }
        }

        private void UpdateList()
        {
            sortText.text = sortType.ToString().ToUpper();

            PlayerEntity playerData = Contexts.sharedInstance.player.playerDataEntity;
            Dictionary<string, CampUnitData> camp = playerData.camp.units;
            IEnumerable<KeyValuePair<string, HeroData>> heroes = playerData.playerUnits.units;

            // Use: placed heroes first; Type: by hero id; Level: highest first. Level breaks ties.
            switch (sortType)
            {
                case SortType.Use:
                    heroes = heroes.OrderByDescending(h => camp.ContainsKey(h.Key)).ThenByDescending(h => h.Value.level);
                    break;
                case SortType.Type:
                    heroes = heroes.OrderBy(h => h.Value.id).ThenByDescending(h => h.Value.level);
                    break;
                case SortType.Level:
                    heroes = heroes.OrderByDescending(h => h.Value.level);
                    break;
            }

            List<KeyValuePair<string, HeroData>> sortedHeroes = heroes.ToList();
            HeroSelectListController.CreateList(sortedHeroes.Count, (i, go) =>
            {
                HeroData hero = sortedHeroes[i].Value;
                go.name = hero.id;
                string[] equipment = hero.equipment.Keys.ToArray();
                go.GetComponent<HeroSelectItem>().Set(sortedHeroes[i].Key, hero.id, hero.level, equipment, camp.ContainsKey(sortedHeroes[i].Key));
            });
        }

        public void OnPlayerUnits(PlayerEntity entity, Dictionary<string, HeroData> units)
        {
            UpdateList();
        }

        public void OnCamp(PlayerEntity entity, Dictionary<string, CampUnitData> heroes)
        {
            UpdateList();
        }
    }
}
