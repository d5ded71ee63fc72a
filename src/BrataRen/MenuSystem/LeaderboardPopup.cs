using System.Collections.Generic;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// The trophy ranking from the server, one UILeaderboardItem per record in the order received;
    /// the player's own row pins itself to the viewport edge while scrolled away.
    /// </summary>
    public class LeaderboardPopup : Menu
    {
        private const int LEADERBOARD_LIMIT = 100;

        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private ListController leaderboardListController;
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
            LoadLeaderboard();
        }

        private async void LoadLeaderboard()
        {
            // The player's row listens to the scroll rect; a reused row must not keep listening.
            scrollRect.onValueChanged.RemoveAllListeners();
            leaderboardListController.ClearList();

            List<LeaderboardRecord> records = await GameServices.Backend.GetLeaderboard(LEADERBOARD_LIMIT);
            if (records == null)
            {
                return;
            }
            leaderboardListController.CreateList(records.Count, (i, o) => o.GetComponent<UILeaderboardItem>().Set(records[i], scrollRect));
        }

        private void OnCloseButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Close<LeaderboardPopup>();
        }
    }
}
