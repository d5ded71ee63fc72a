using UnityEngine;
using UnityEngine.UI;
using BrataRen.Framework.Logger;


/// <summary>
/// Lifts this UI element above others by giving it its own sorting Canvas and, if it must stay
/// clickable, its own GraphicRaycaster.
/// </summary>
public class TutorialCanvasObjectHighlighter : MonoBehaviour {
    private Canvas canvas;
    private GraphicRaycaster graphicRaycaster;
    private int foregroundLayerId;

    private const int SORTING_ORDER = 106;


    /// <summary>
    /// Repeated calls reuse the components already found or added.
    /// </summary>
    private void Initialize(bool isInteractable) {
        foregroundLayerId = SortingLayer.NameToID("Foreground");


        //Handling topmost highlight
        if (canvas == null) {
            Canvas component = GetComponent<Canvas>();
            if (component == null) {
                canvas = gameObject.AddComponent<Canvas>();
                // An added Canvas starts disabled so the element is not redrawn until Highlight
                // turns it on.
                canvas.enabled = false;
            } else {
                canvas = component;
            }
        }

        //Handling if the highlighted UI element (like a button) should be interactable
        if (isInteractable) {
            if (graphicRaycaster != null) {
                // The raycaster is already set up, so there is nothing more to do.
                return;
            }

            GraphicRaycaster component = GetComponent<GraphicRaycaster>();
            if (component == null) {
                graphicRaycaster = gameObject.AddComponent<GraphicRaycaster>();
            } else {
                graphicRaycaster = component;
            }
            // Kept off until Highlight enables it, so a non-interactable call never turns it on.
            graphicRaycaster.enabled = false;
        }
    }

    /// <summary>
    /// Highlight a selected UI element and optionally disable interactability for all others
    /// </summary>
    /// <param name="isInteractable"> True if the selected UI element is interactable, false otherwise</param>
    public void Highlight(bool isInteractable) {
        Initialize(isInteractable);

        if (canvas != null) {
            canvas.enabled = true;
            canvas.overrideSorting = true;
            canvas.sortingLayerID = foregroundLayerId;
            // A nested Canvas needs overrideSorting for its own layer and order to take effect
            // over the parent Canvas.
            canvas.sortingOrder = SORTING_ORDER;
        }

        if (graphicRaycaster != null) {
            graphicRaycaster.enabled = isInteractable;
        }
    }

    /// <summary>
    /// Also destroys a Canvas or GraphicRaycaster that was already on the object, not only ones
    /// added here.
    /// </summary>
    void OnDestroy() {
        if (graphicRaycaster != null) {
            Destroy(graphicRaycaster);
        }

        if (canvas != null) {
            Destroy(canvas);
        }
    }
}
