namespace BrataRen.RaidNation {
    using UnityEngine;

    /// <summary>
    /// One arena of the trophy ladder: its level, the trophies it needs, and whether the player has
    /// reached it.
    /// </summary>
    public class UIArenaItem : MonoBehaviour {
        [SerializeField] private TMPro.TextMeshProUGUI levelText;
        [SerializeField] private TMPro.TextMeshProUGUI trophyText;
        [SerializeField] private GameObject reachedMark;
        [SerializeField] private GameObject lockedMark;

        public void Set(int level, int requiredTrophies, bool reached) {
            this.levelText.text = level.ToString();
            this.trophyText.text = requiredTrophies.ToString();
            this.reachedMark.SetActive(reached);
            this.lockedMark.SetActive(!reached);
        }
    }
}
