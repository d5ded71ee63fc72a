/*
 * Shows upgrade progress as a current/max label over a fill bar, switching the arrow and bar to
 * green sprites once current reaches max and to blue before that. The string overload shows any
 * text with a full green bar.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeProgressBar : MonoBehaviour {

    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private Image arrowImage;
    [SerializeField] private Image progressBarImage;

    [SerializeField] private Sprite greenArrow;
    [SerializeField] private Sprite blueArrow;
    [SerializeField] private Sprite greenBar;
    [SerializeField] private Sprite blueBar;

    public void Set(float current, float max) {
        this.text.text = string.Format("{0}/{1}", current, max);
        if(current >= max){
            this.arrowImage.sprite = greenArrow;
            this.progressBarImage.sprite = greenBar;
        }
        else{
            this.arrowImage.sprite = blueArrow;
            this.progressBarImage.sprite = blueBar;
        }
        // The fill is clamped to 0..1, so 12 of 10 fills the bar completely while the label still
        // reads 12/10.
        this.progressBarImage.fillAmount = Mathf.Clamp01(current / max);
    }

    public void Set(string text) {
        this.text.text = text;
        this.arrowImage.sprite = greenArrow;
        this.progressBarImage.sprite = greenBar;
        this.progressBarImage.fillAmount = 1;
    }
}
