using UnityEngine;
using UnityEngine.UI;

using TMPro;

/// <summary>
/// Instance loads the asset named FloatingText from a Resources folder on first access and caches
/// it. It stays null if no such asset exists.
/// </summary>
[CreateAssetMenu]
public class FloatingText : ScriptableObject { 
    static FloatingText instance;
    public static FloatingText Instance { 
        get {
            if (instance == null) {
                instance = Resources.Load<FloatingText>("FloatingText");
            }
            return instance;
        }
     }
    [SerializeField] TMP_FontAsset defaultFont;
    [SerializeField] TMP_FontAsset defaultCJKFont;
    [SerializeField] Vector2 defaultRectSize;
    [SerializeField] Color defaultColor = Color.white;
    [SerializeField] Vector3 defaultPosition = Vector3.zero;
    [SerializeField] float defaultTranslation = 50f;

    /// <summary>
    /// This function creates text that floats upwards and disappears after the set time (default 1 second).
    /// </summary>
    /// <param name="textToShow">Text to be shown upon the popup. This is a required value</param>
    /// <param name="popupPosition">Where the popup will show on the canvas</param>
    /// <param name="timeOnScreen">Time the popup will be shown for</param>
    /// <param name="translation">Amount of pixels the popup will go upwards</param>
    /// <param name="scaleFactor">How big the object will get</param>
    /// <param name="rectTransformSize">The size of the rect transform.</param>
    /// <param name="fontColor">The color of the text</param>
    /// <param name="fontSize">The size of the text</param>
    ///
    public void Create(string textToShow, Vector3? popupPosition = null, float timeOnScreen = 1f, int? translation = null, float scaleFactor = 3, Vector2? rectTransformSize = null, Color? fontColor = null, int fontSize = 40, TextAlignmentOptions alignment = TextAlignmentOptions.Center, TMP_FontAsset fontToUse = null, Transform parent = null, bool isCJK = false) {
        // Without a parent, an object tagged MainCanvas must exist.
        if (parent == null) parent = GameObject.FindGameObjectWithTag("MainCanvas").transform;
        GameObject container = new GameObject("tempTextGC", typeof(CanvasRenderer), typeof(TextMeshProUGUI));
        container.transform.SetParent(parent);
        // Sibling index 0 draws the popup behind the parent's other UI children.
        container.transform.SetSiblingIndex(0);
        container.transform.localScale = Vector3.one;
        container.GetComponent<RectTransform>().sizeDelta = (rectTransformSize ?? defaultRectSize);
        container.GetComponent<RectTransform>().anchoredPosition3D = (popupPosition ?? defaultPosition);
        TextMeshProUGUI text = container.GetComponent<TextMeshProUGUI>();
        text.font = fontToUse == null  ? (isCJK ? defaultCJKFont : defaultFont) : fontToUse;
        text.color = (fontColor ?? defaultColor);
        text.outlineColor = Color.black;
        text.outlineWidth = 0.25f;
        text.fontSize = fontSize;
        text.fontSizeMax = 250;
        text.fontSizeMin = 14;
        // A null or empty text shows "ERROR", so a popup is never blank.
        text.text = !string.IsNullOrEmpty(textToShow) ? textToShow : "ERROR";
        text.alignment = alignment;
        text.raycastTarget = false;
        text.autoSizeTextContainer = true;

        LeanTween.scale(container, scaleFactor * Vector3.one, timeOnScreen);
        // The offset is cast to int, so a default of 50.7 moves 50 units. The move and the scale
        // share timeOnScreen, so the container is destroyed when both end. The null check covers a
        // container already destroyed elsewhere.
        LeanTween.moveLocalY(container, container.transform.localPosition.y + (int)(translation ?? defaultTranslation), timeOnScreen).setEase(LeanTweenType.easeOutCubic).setOnComplete(()=> {
            if (container != null) {
                Destroy(container);
            }
        });
    }

    /// <summary>
    /// Pooled world-space text that needs a TextMeshPro component on the pooled object. With
    /// duration 0.9 it grows from 0 to 0.3, holds, shrinks from 0.6 to 0.9, and rises the whole
    /// time. It is then returned to the pool.
    /// </summary>
    public void CreateGO(string resource, string text, Vector3 position, Vector3 scale, float duration, float transition, float fontSize, Color color) {
        var floatingText = ObjectPool.GetInstance().GetObject(resource);
        floatingText.transform.position = position;
        floatingText.transform.localScale = Vector3.zero;
        var textUI  = floatingText.GetComponent<TextMeshPro>();
        textUI.text = text;
        textUI.fontSize = fontSize;
        textUI.color = color;
        floatingText.SetActive(true);
        LeanTween.scale(floatingText, scale, duration/3f).setEase(LeanTweenType.easeOutQuart);
        LeanTween.scale(floatingText, Vector3.zero, duration/3f).setDelay((2 * duration)/3f).setEase(LeanTweenType.easeInQuart);
        LeanTween.move(floatingText, position + new Vector3(0,transition,0), duration).setEase(LeanTweenType.easeInQuad);
        LeanTween.delayedCall(duration, () => {
            ObjectPool.GetInstance().ReturnObject(floatingText);
        });
    }
}
