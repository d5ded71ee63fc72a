/*
 * Marks a UI drop target with a numeric id; requires an Image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UIDropArea : MonoBehaviour
{
    public int id;
}
