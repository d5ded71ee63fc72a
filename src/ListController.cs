/*
 * Recycles instances of one prefab as rows under this transform. Rows in use sit in listElements;
 * ClearList deactivates them, moves them to the end of the sibling order and moves them into
 * pooledListElements. CreateList clears first and then fills, so callers bind every row again
 * through their callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ListController : MonoBehaviour {
    private List<GameObject> pooledListElements = new List<GameObject>();
    private List<GameObject> listElements = new List<GameObject>();
    public GameObject prefab;
    GameObject GetElement() {
        GameObject element;
        if(pooledListElements.Count > 0){
            // Pooled rows are taken from the front, and AddElement moves each to last sibling, so
            // rows appear in the order they were added.
            element = pooledListElements[0];
            pooledListElements.RemoveAt(0);
        }else{
            // Only new instances get parented and reset here; pooled ones keep their earlier
            // parent and transform.
            element = Instantiate(prefab);
            element.transform.SetParent(this.transform);
            element.transform.localScale = Vector3.one;
            element.transform.localPosition = Vector3.zero;
        }
        listElements.Add(element);
        return element;
    }

    void ReturnElement(GameObject element)
    {
        element.SetActive(false);
        pooledListElements.Add(element);
        element.transform.SetAsLastSibling();
    }

    public List<GameObject> GetElements(){
        return listElements;
    }

    public void ClearList(Action<GameObject> onElementPooled = null){
        foreach(var element in listElements){
            ReturnElement(element);
            if(onElementPooled != null){
                onElementPooled(element);
            }
        }
        listElements.Clear();
    }

    public void CreateList(int amount, Action<int, GameObject> onElementCreated, Action<GameObject> onElementPooled = null){
        ClearList(onElementPooled);
        for(int i = 0; i < amount; i++){
            // The for variable is shared across iterations, so each closure needs this
            // per-iteration copy to receive its own index.
            int listIndex = i;
            AddElement((GameObject o) => {
                onElementCreated(listIndex, o);
            });
        }
    }

    public void AddElement(Action<GameObject> onElementCreated){
        var element = GetElement();
        element.transform.SetAsLastSibling();
        element.SetActive(true);
        // The callback runs after activation, so the row is active when the caller fills it in.
        onElementCreated(element);
    }
}
