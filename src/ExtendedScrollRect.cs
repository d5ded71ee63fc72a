/*
 * A ScrollRect that, during a drag, can hand a selected item off from scrolling to an outside
 * drag. OnBeginDrag records the start point and clears both flags; OnDrag, while no item is taken,
 * tests the selected object with the function given to RegisterIsDraggable and takes it once it
 * moves sideways past xThreshold without first moving vertically past yThreshold; OnEndDrag turns
 * vertical scrolling back on and reports the end.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ExtendedScrollRect : ScrollRect
{
    bool hasSelectedObject = false;
    bool cancelSelectedObject = false;
    private float xThreshold = 30f;
    private float yThreshold = 70f;
    Vector2 startPosition;
    public Action<GameObject, Vector3> onDragStart;
    public Action<Vector3> onDrag;
    public Action<PointerEventData> onDragEnd;

    /// <summary>
    /// Must be registered before a drag over a selected object, since OnDrag calls it without a
    /// null check.
    /// </summary>
    private Func<GameObject, bool> isDraggable;

    public void RegisterIsDraggable(Func<GameObject, bool> isDraggable)
    {
        this.isDraggable = isDraggable;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        startPosition = eventData.position;
        hasSelectedObject = false;
        cancelSelectedObject = false;
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);

        // Check item first.
        if (!hasSelectedObject)
        {
            // Check condition
            // Object should not be empty and draggable.
            // drag direction should be right.
            // And if another direction detected before object check then cancel check.
            if (eventData.selectedObject && isDraggable(eventData.selectedObject))
            {
                var movingPos = eventData.position;
                var deltaMovingPos = movingPos - startPosition;

                // Example: a move of (20, 80) from the start sets the cancel flag, so a later
                // sideways move of 40 no longer takes the item during this drag.
                if (!cancelSelectedObject && Mathf.Abs(deltaMovingPos.y) > yThreshold)
                {
                    // height moving greater than threshold
                    cancelSelectedObject = true;
                }

                if (!cancelSelectedObject && Mathf.Abs(deltaMovingPos.x) > xThreshold)
                {
                    hasSelectedObject = true;
                    // Vertical scrolling is switched off while the item is dragged; OnEndDrag
                    // turns it back on.
                    vertical = false;
                    onDragStart?.Invoke(eventData.selectedObject, eventData.position);
                }
            }
        }

        // Pass the position to the outside.
        if (hasSelectedObject)
        {
            onDrag?.Invoke(eventData.position);
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);

        if (hasSelectedObject)
        {
            hasSelectedObject = false;
            vertical = true;
        }

        // onDragEnd fires for every drag, whether or not an item was taken.
        onDragEnd?.Invoke(eventData);
    }
}
