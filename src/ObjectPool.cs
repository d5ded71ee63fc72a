using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses GameObjects made from Resources prefabs. An object is asked for by a registered key or
/// by a plain resource path; a returned object is deactivated, parented to the pool root and kept
/// for the next request of the same key.
/// </summary>
public class ObjectPool
{
    private static ObjectPool instance;

    private Transform root;
    private readonly Dictionary<string, string> resourcePaths = new Dictionary<string, string>();
    private readonly Dictionary<string, Stack<GameObject>> freeObjects = new Dictionary<string, Stack<GameObject>>();
    private readonly Dictionary<GameObject, string> objectKeys = new Dictionary<GameObject, string>();

    public static ObjectPool GetInstance()
    {
        return instance ?? (instance = new ObjectPool());
    }

    public void Init(Transform root)
    {
        this.root = root;
    }

    /// <summary>
    /// Makes count objects from the resource up front and keeps them inactive under the root.
    /// </summary>
    public void RegisterObject(string key, string resourcePath, int count)
    {
        resourcePaths[key] = resourcePath;
        for (int i = 0; i < count; i++)
        {
            ReturnObject(Create(key));
        }
    }

    /// <summary>
    /// Gives a free pooled object of the key, or a new one; the object is active.
    /// </summary>
    public GameObject GetObject(string key)
    {
        if (freeObjects.TryGetValue(key, out Stack<GameObject> free))
        {
            while (free.Count > 0)
            {
                GameObject go = free.Pop();
                // Objects destroyed while pooled compare equal to null and are dropped.
                if (go != null)
                {
                    go.SetActive(true);
                    return go;
                }
                objectKeys.Remove(go);
            }
        }
        return Create(key);
    }

    /// <summary>
    /// An object the pool did not make is destroyed instead of kept.
    /// </summary>
    public void ReturnObject(GameObject go)
    {
        if (!objectKeys.TryGetValue(go, out string key))
        {
            Object.Destroy(go);
            return;
        }
        go.SetActive(false);
        go.transform.SetParent(root);
        if (!freeObjects.ContainsKey(key))
        {
            freeObjects.Add(key, new Stack<GameObject>());
        }
        if (!freeObjects[key].Contains(go))
        {
            freeObjects[key].Push(go);
        }
    }

    private GameObject Create(string key)
    {
        string path = resourcePaths.TryGetValue(key, out string registeredPath) ? registeredPath : key;
        GameObject go = Object.Instantiate(Resources.Load<GameObject>(path), root, false);
        objectKeys.Add(go, key);
        return go;
    }
}
