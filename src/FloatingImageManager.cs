using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A UI manager class that handles making an image appear and then going towards a target
/// position, said target being rectTransform.
/// Typically, this script is used to move icons from the center of a monster to the player's correct rect, like gold icons and the like.
/// </summary>
public class FloatingImageManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the most recently awakened manager replaces any earlier one.
    /// </summary>
    private static FloatingImageManager instance;

    // The canvas that will parent all floating images while moving.
    [SerializeField] private RectTransform mainCanvas;

    // The list of targets.
    [SerializeField] private List<FloatingImageTarget> targets;

    // The list of objects, and additioanlly, their types.
    [SerializeField] private List<FloatingImageObject> objects;

    // Initialized dictionaries; targets by ID and objects by ID.
    private Dictionary<string, FloatingImageTarget> targetDict;
    private Dictionary<string, FloatingImageObject> objectDict;

    private List<FloatingImage> activeImages;
    private Camera mainCamera;

    #region Properties

    public static FloatingImageManager Instance
    {
        get
        {
            return instance;
        }
    }

    #endregion

    private void Awake()
    {
        instance = this;
        
        // Dictionary population
        targetDict = new Dictionary<string, FloatingImageTarget>();
        foreach (FloatingImageTarget target in targets)
        {
            // Dictionary.Add throws on a repeated id, so target and object ids must be unique in
            // the inspector lists.
            targetDict.Add(target.id, target);
        }

        objectDict = new Dictionary<string, FloatingImageObject>();
        foreach (FloatingImageObject obj in objects)
        {
            // Each prefab type gets its own pool of inactive instances, reused in place of new
            // instantiations.
            obj.pool = new List<GameObject>();
            objectDict.Add(obj.id, obj);
        }

        activeImages = new List<FloatingImage>();

        mainCamera = Camera.main;
    }

    /// <summary>
    /// Takes a world position and converts it to screen space with the camera found in Awake.
    /// </summary>
    public void FlyWorld(string id, string target, Vector2 start, float amount)
    {
        var screenStart = mainCamera.WorldToScreenPoint(start);
        Fly(id, target, screenStart, amount);
    }

    /// <summary>
    /// An unknown target or object id throws KeyNotFoundException. A fractional amount rounds up,
    /// so 2.5 spawns 3 images, and zero or less spawns none.
    /// </summary>
    public void Fly(string id, string target, Vector2 start, float amount)
    {
        var end = targetDict[target].transform.anchoredPosition;

        for (int i = 0; i < amount; i++)
        {
            Add(id, start, end);
        }
    }

    /// <summary>
    /// Starts from a position, to a given point.
    /// </summary>
    /// <param name="id">ID.</param>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    private void Add(string id, Vector2 from, Vector2 to)
    {
        // Moves the screen point so the screen centre is the origin, to match anchored positions
        // centred on the canvas.
        from = new Vector2(
            from.x - Screen.width / 2f, 
            from.y - Screen.height / 2f
        );
        // Converts to a 0..1 fraction of the camera view, then scales it by the canvas size to get
        // canvas units.
        from = mainCamera.ScreenToViewportPoint(from);
        Vector2 msize = mainCanvas.sizeDelta;
        from = new Vector2(
            msize.x * from.x,
            msize.y * from.y
        );

        var go = GetObject(id);
        var points = new Vector2[3];
        // The Bezier runs from the last point to the first: it starts at the spawn point, bends
        // through a random control point within 300 units, and ends at the target.
        points[0] = to;
        points[1] = from + Random.insideUnitCircle * 300f;
        points[2] = from;

        // Travel time follows the length of the control polygon at 800 units per second, so a 400
        // + 400 path takes 1 second.
        float totalDistance = Vector2.Distance(points[0], points[1]) + Vector2.Distance(points[1], points[2]);

        FloatingImage image = new FloatingImage()
        { 
            id = id, 
            transform = go.GetComponent<RectTransform>(),
            currentDuration = 0f,
            duration = totalDistance / 800f,
            points = points
        };
        activeImages.Add(image);

        go.GetComponent<RectTransform>().anchoredPosition = points[2];
        go.SetActive(true);
    }

    private void Remove(FloatingImage activeImage)
    {
        ReturnObject(activeImage.id, activeImage.transform.gameObject);
        activeImages.Remove(activeImage);
    }

    private void Update()
    {
        if (activeImages.Count > 0)
        {
            // Goes backwards because Remove deletes from the list during the loop.
            for (int i = activeImages.Count - 1; i >= 0; i--)
            {
                FloatingImage activeImage = activeImages[i];
                Vector2 nextPos = Easing.BezierTween(activeImage.points, activeImage.currentDuration, activeImage.duration, Easing.Functions.Linear);
                activeImage.transform.anchoredPosition = nextPos;
                
                // The image is removed in the same frame it reaches the end of the path; its time
                // advances afterwards.
                if (activeImage.currentDuration / activeImage.duration >= 1f)
                {
                    Remove(activeImage);
                }

                activeImage.currentDuration += Time.deltaTime;
            }
        }
    }

    #region Object pooling (per id)

    private GameObject GetObject(string id)
    {
        List<GameObject> pool = objectDict[id].pool;

        if (pool.Count > 0)
        {
            GameObject item = pool[0];
            pool.RemoveAt(0);
            return item;
        }

        // New instances start inactive; Add activates them only after placing them on the path.
        GameObject go = Instantiate(objectDict[id].prefab, this.transform, true);
        go.transform.localScale = Vector3.one;
        go.SetActive(false);
        return go;
    }

    private void ReturnObject(string id, GameObject go)
    {
        List<GameObject> pool = objectDict[id].pool;

        go.SetActive(false);
        pool.Add(go);
    }
    #endregion

    #region Internal classes

    /// <summary>
    /// Represents a target.
    /// </summary>
    [System.Serializable]
    public class FloatingImageTarget
    {
        public string id;
        public RectTransform transform;
    }

    /// <summary>
    /// Represents a prefab to spawn as a floating image and its type.
    /// </summary>
    [System.Serializable]
    public class FloatingImageObject
    {
        public string id;
        public GameObject prefab;
        [HideInInspector]
        public List<GameObject> pool;
    }

    /// <summary>
    /// Represents an active image for runtime functions.
    /// </summary>
    public class FloatingImage
    {
        public string id;
        public RectTransform transform;
        public Vector2[] points;
        public float currentDuration;
        public float duration;
    }

    #endregion
}
