// Stand-in for Unity's UnityEngine.UI (uGUI): plain holders of what the tree sets and reads, except that
// Button.onClick, InputField.onEndEdit and ScrollRect.onValueChanged are UnityEvents that really invoke their
// listeners. Graphics require a RectTransform, so adding one to a GameObject turns its Transform into one.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Text : MaskableGraphic { public string text { get; set; } = ""; }

    public class Selectable : UIBehaviour
    {
        Image m_Image;
        public bool interactable { get; set; } = true;
        // The Image drawn for this selectable: the one on its own GameObject (a default Button has one).
        public Image image
        {
            get { return m_Image != null ? m_Image : (m_Image = GetComponent<Image>() ?? gameObject.AddComponent<Image>()); }
            set { m_Image = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        SubmitEvent m_OnEndEdit = new SubmitEvent();
        public string text { get; set; } = "";
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] RectTransform m_Viewport;
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool vertical { get; set; } = true;
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
    }

    public abstract class BaseRaycaster : UIBehaviour { }
    public class GraphicRaycaster : BaseRaycaster { }
}
