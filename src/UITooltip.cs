/*
 * Places a tooltip next to a screen point without letting it leave the canvas. Show fills in the
 * text and preferred size, parks the tooltip off to the side, activates it, and waits one frame
 * for layout to resize it. SetPosition then reads the real size and converts the screen point into
 * canvas-centred coordinates. It tries the preferred side first and then the following directions
 * in turn, stopping at the first one whose whole rect fits. If none fits, the fourth attempt is
 * used.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class ScreenPosition
{
    /// <summary>
    /// Computed once when the class is first used, so later screen resizes do not change this
    /// value.
    /// </summary>
    public static readonly Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
}
public class TooltipData
{
    public string text;
    public PositionDirection preferredDirection;
    public string resource = "Tooltips/GenericTooltip";
    public int width = 400;
    /// <summary>
    /// In a LayoutElement, -1 means no preferred height, so the height follows the content.
    /// </summary>
    public int height = -1;
    public Vector2 offsetSize = Vector2.zero;
    public Vector2 screenPosition = ScreenPosition.center;
}

public class UITooltip : MonoBehaviour
{
    [SerializeField] private LayoutElement layoutElement;
    [SerializeField] private RectTransform rectTransform;
    [SerializeField] private TextMeshProUGUI text;

    private TooltipData currentData;
    private Camera mainCamera;
    private RectTransform mainCanvas;
    
    public virtual void Show(Camera mainCamera, RectTransform mainCanvas, TooltipData data)
    {
        this.mainCamera = mainCamera;
        this.mainCanvas = mainCanvas;
        // Parked off to the side so the tooltip, not yet sized, is not seen at its old spot during
        // the wait frame.
        rectTransform.anchoredPosition = new Vector2(-1000, -1000);
        gameObject.SetActive(true);
        currentData = data;
        layoutElement.preferredWidth = data.width;
        layoutElement.preferredHeight = data.height;
        text.text = data.text;
        StartCoroutine(ShowAfterOneFrame());
    }

    private IEnumerator ShowAfterOneFrame()
    {
        // Waiting one frame lets the layout update sizeDelta before SetPosition reads it.
        yield return null;
        SetPosition();
    }

    protected virtual void SetPosition()
    {
        var direction = currentData.preferredDirection;
        var position = currentData.screenPosition;
        var size = rectTransform.sizeDelta;
        var offset = currentData.offsetSize;

        // Moves the origin to the screen centre to match anchored positions on a centred canvas.
        // For example, on a 1920x1080 screen the point (1440,540) becomes (480,0). For a
        // full-screen camera the viewport step then gives (0.25,0), and a 1600-wide canvas turns
        // that into (400,0).
        position = new Vector2(position.x - Screen.width/2f, position.y - Screen.height/2f);
        position = mainCamera.ScreenToViewportPoint(position);

        var rectSize = mainCanvas.sizeDelta;
        position = new Vector2(rectSize.x*position.x, rectSize.y*position.y);
        Vector2 calcPosition = position;

        for (int i = 0; i < 4; i++)
        {
            switch (direction)
            {
                case PositionDirection.Top:
                    // The tooltip centre is moved half its size plus half the offset, so its edge
                    // sits just beyond the offset area.
                    calcPosition = position + new Vector2(0, size.y/2 + offset.y/2);
                    break;

                case PositionDirection.Right:
                    calcPosition = position + new Vector2(size.x/2 + offset.x/2, 0);
                    break;

                case PositionDirection.Left:
                    calcPosition = position + new Vector2(-size.x/2 - offset.x/2, 0);
                    break;

                case PositionDirection.Bottom:
                    calcPosition = position + new Vector2(0, -size.y/2 - offset.y/2);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            var valid = IsInScreen(calcPosition, size, mainCanvas.sizeDelta);
            if (valid)
            {
                break;
            }
            // Steps to the next direction by its numeric value, wrapping around at the enum's
            // value count.
            direction = (PositionDirection) (((int) direction + 1) % Enum.GetValues(typeof(PositionDirection)).Length);
        }

        rectTransform.anchoredPosition = calcPosition;
    }

    /// <summary>
    /// Checks all four corners against a canvas rect centred on the origin.
    /// </summary>
    private bool IsInScreen(Vector2 position, Vector2 size, Vector2 canvasSize)
    {
        var bl = position + new Vector2(-size.x / 2, -size.y /2);
        var br = position + new Vector2(size.x / 2, -size.y /2);
        var tl = position + new Vector2(-size.x / 2, size.y /2);
        var tr = position + new Vector2(size.x / 2, size.y /2);

        var screen = Rect.MinMaxRect(-canvasSize.x/2,-canvasSize.y/2,canvasSize.x/2, canvasSize.y / 2);

        return screen.Contains(bl) && screen.Contains(br) && screen.Contains(tl) && screen.Contains(tr);
    }
}
