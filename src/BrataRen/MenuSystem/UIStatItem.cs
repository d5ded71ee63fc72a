namespace BrataRen.MenuSystem {
    using UnityEngine;

    /// <summary>
    /// One stat row of the unit popup: its name, the current value and what the next level adds.
    /// </summary>
    public class UIStatItem : MonoBehaviour {
        [SerializeField] private TMPro.TextMeshProUGUI titleText;
        [SerializeField] private TMPro.TextMeshProUGUI valueText;
        [SerializeField] private TMPro.TextMeshProUGUI nextText;

        public void Set(string title, double current, double nextGain) {
            this.titleText.text = title;
            this.valueText.text = UIUtils.FormatNumber(current);
            // No gain (top level, or the upgrade is not affordable) hides the next-level text.
            this.nextText.text = string.Format("+{0}", UIUtils.FormatNumber(nextGain));
            this.nextText.gameObject.SetActive(nextGain > 0);
        }
    }
}
