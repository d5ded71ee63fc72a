/*
 * Shows a win ratio as a truncated percentage and as complementary win and lose fills.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WinLoseRatioUI : MonoBehaviour
{
    [SerializeField]
    private Image winRatioImage;
    
    [SerializeField]
    private Image loseRatioImage;
    
    [SerializeField]
    private TextMeshProUGUI ratioText;

    public void SetRatio(float value)
    {
        // The cast truncates, so 0.666 shows as 66%.
        ratioText.text = $"{(int)(value * 100)}%";
        winRatioImage.fillAmount = value;
        loseRatioImage.fillAmount = 1 - value;
    }
}
