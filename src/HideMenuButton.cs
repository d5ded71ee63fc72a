/*
 * Hides Container while the pointer is held on this object and shows it again on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HideMenuButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject Container;

    public void OnPointerDown(PointerEventData eventData)
    {
        Container.SetActive(false);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Container.SetActive(true);
    }
}
