/*
 * Each time it appears, it reads the trophy balance from the wallet once and builds one list row
 * per arena config, in the order ArenaSystem returns them. A row is marked reached when that
 * balance is at least the arena's required trophies. The balance is a double and is printed with
 * its default formatting.
 */
using BrataRen.RaidNation;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// The arena ladder: every arena of ArenaConfig from the first level up, with the trophies it
    /// needs, marked reached when the player's trophies are enough.
    /// </summary>
    public class TrophiesPopup : Menu
    {
        [SerializeField] private TextMeshProUGUI trophyText;
        [SerializeField] private ListController arenaListController;
        [SerializeField] private Button closeButton;

        private void Awake()
        {
            closeButton.onClick.AddListener(OnCloseButton);
        }

        private void OnDestroy()
        {
            closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();

            // Read once before the list is built, so every row is compared with the same value.
            double trophies = GameServices.Wallet.GetCurrency("trophy");
            trophyText.text = trophies.ToString();

            ConfigEntity[] arenas = ArenaSystem.GetArenas();
            // CreateList is given the row count, and the lambda fills the row at each index from
            // the captured arenas array.
            arenaListController.CreateList(arenas.Length, (i, o) =>
            {
                ArenaConfigComponent arena = arenas[i].arenaConfig;
                // The test is greater-or-equal, so exactly 400 trophies against requiredTrophies
                // 400 counts as reached.
                o.GetComponent<UIArenaItem>().Set(arena.level, arena.requiredTrophies, trophies >= arena.requiredTrophies);
            });
        }

        private void OnCloseButton()
        {
            // The tap sound plays before the popup closes.
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Close<TrophiesPopup>();
        }
    }
}
