/*
 * A popup that lists each of the player's owned heroes as a card that can be dragged. Start hooks
 * up the back button and the scroll rect's drag handling. It also registers the popup as a
 * put-down listener and a player-units listener, each on a game or player entity created for that
 * purpose, and OnDestroy releases all of this. UpdateList rebuilds the cards from the player data
 * entity each time the popup appears and on each listener event. Dragging a card not yet placed
 * creates a game entity carrying a UnitSelect with the unit's uid and the drag position.
 */
using System.Collections.Generic;
using BrataRen.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    public class EditorHeroesPopup : Menu, IPutDownListener, IPlayerUnitsListener
    {
        public ListController HeroSelectListController;

        [SerializeField]
        private Button backButton;
        
        public ExtendedScrollRect ScrollRect;

        private GameEntity gameEntity;
        private PlayerEntity playerEntity;

        public EditorHeroesPopup()
        {
        }

        private void Start()
        {
            backButton.onClick.AddListener(OnBackButton);
            
            ScrollRect.onDragStart += OnObjectSelected;
            // The scroll rect asks IsDraggable before starting a drag, so cards for units already
            // in the camp stay fixed.
            ScrollRect.RegisterIsDraggable(IsDraggable);
            
            // Each listener is carried by an entity owned by this popup, so the registrations last
            // only until OnDestroy destroys those entities.
            gameEntity = Contexts.sharedInstance.game.CreateEntity();
            gameEntity.AddPutDownListener(this);
            
            playerEntity = Contexts.sharedInstance.player.CreateEntity();
            playerEntity.AddPlayerUnitsListener(this);
        }

        private void OnBackButton()
        {
            menuManager.Close<EditorHeroesPopup>();
        }

        private bool IsDraggable(GameObject go)
        {
            HeroSelectItem heroItem = go.GetComponent<HeroSelectItem>();
            // IsPlaced is set from the camp check in UpdateList; objects without a HeroSelectItem
            // are never draggable.
            return heroItem != null && !heroItem.IsPlaced;
        }

        private void OnObjectSelected(GameObject obj, Vector3 position)
        {
            HeroSelectItem heroItem = obj.GetComponent<HeroSelectItem>();

            if (heroItem != null)
            {
                string unitUid = obj.GetComponent<HeroSelectItem>().unitUid;
                // The selection is handed on as a new entity: the uid is the key of the unit in
                // playerUnits, and the position is where the drag started.
                Contexts.sharedInstance.game.CreateEntity()
                    .AddUnitSelect(unitUid, position);
            }
        }

        /// <summary>
        /// Unhooks the drag handler and destroys the listener entities so neither the scroll rect
        /// nor the events call back into a destroyed popup.
        /// </summary>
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

            // Rebuilt each time the popup appears, so the placed flags match the camp at that
            // moment.
            UpdateList();
        }

        /// <summary>
        /// Collects the id of every Hero config entity, in the order ConfigManager returns them.
        /// </summary>
        private List<string> GetAllUnitIds() {
            List<string> unitIds = new List<string>();
            ConfigEntity[] units = ConfigManager.GetConfigEntities(ConfigMatcher.Hero);

            foreach (ConfigEntity unit in units) {
                unitIds.Add(unit.id.value);
            }
            
            return unitIds;
        }
        
        /// <summary>
        /// Clears the list, tallies how many units share each hero id (two units with id "a" and one
        /// with "b" give {a:2, b:1}), then lists every hero.
        /// </summary>
        private void UpdateList()
        {
            HeroSelectListController.ClearList();
            
            PlayerContext playerContext = Contexts.sharedInstance.player;

            Dictionary<string, int> cardCounts = new Dictionary<string, int>();

            foreach (KeyValuePair<string, HeroData> unit in playerContext.playerDataEntity.playerUnits.units) {
                if (cardCounts.ContainsKey(unit.Value.id)) {
                    cardCounts[unit.Value.id] += 1;
                } else {
                    cardCounts.Add(unit.Value.id, 1);
                }
            }

            // One card per hero, named by its hero id and level; those already in the camp are greyed
            // out and can't be dragged.
            List<KeyValuePair<string, HeroData>> heroes = new List<KeyValuePair<string, HeroData>>(playerContext.playerDataEntity.playerUnits.units);
            HeroSelectListController.CreateList(heroes.Count, (i, go) =>
            {
                go.name = heroes[i].Value.id + "_" + heroes[i].Value.level;
                go.GetComponent<HeroSelectItem>().Set(heroes[i].Key, heroes[i].Value.id, heroes[i].Value.level,
                    new List<string>(heroes[i].Value.equipment.Keys).ToArray(), playerContext.playerDataEntity.camp.units.ContainsKey(heroes[i].Key));
            });
        }

        /// <summary>
        /// Putting a unit down can change which heroes are in the camp, so the cards are rebuilt to
        /// refresh their placed flags.
        /// </summary>
        public void OnPutDown(GameEntity entity) {
            UpdateList();
        }

        /// <summary>
        /// The units argument is not read; UpdateList reads the player data entity again itself.
        /// </summary>
        public void OnPlayerUnits(PlayerEntity entity, Dictionary<string, HeroData> units) {
            UpdateList();
        }
    }
}
