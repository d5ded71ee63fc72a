using UnityEngine;

namespace BrataRen.RaidNation
{
    /// <summary>
    /// Shows one tooltip at a time on the main canvas: the tooltip object comes from the pool by
    /// the data's resource path, and showing a new one returns the previous one.
    /// </summary>
    public class UITooltipManager : MonoBehaviour
    {
        private static UITooltipManager instance;

        private UITooltip current;

        /// <summary>
        /// The manager in the scene, or a new one on its own object if there is none.
        /// </summary>
        public static UITooltipManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("UITooltipManager").AddComponent<UITooltipManager>();
                }
                return instance;
            }
        }

        private void Awake()
        {
            instance = this;
        }

        public void Show(TooltipData data)
        {
            if (current != null)
            {
                ObjectPool.GetInstance().ReturnObject(current.gameObject);
            }

            RectTransform mainCanvas = GameObject.FindGameObjectWithTag("MainCanvas").transform as RectTransform;
            GameObject tooltipObject = ObjectPool.GetInstance().GetObject(data.resource);
            tooltipObject.transform.SetParent(mainCanvas);
            current = tooltipObject.GetComponent<UITooltip>();
            current.Show(Camera.main, mainCanvas, data);
        }
    }
}
