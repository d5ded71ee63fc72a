using Entitas;
using System.Collections.Generic;
using UnityEngine.UI;
using Newtonsoft.Json;
using System;
using System.Linq;

public static class EntityExtensions {
    #region Serialization
    /// <summary>
    /// Keys are component names taken from the context. With no types given, every component is
    /// included; otherwise only exact type matches are included. The index i addresses both
    /// GetComponents() and GetComponentIndices(), so the two arrays must stay parallel.
    /// </summary>
    public static Dictionary<string, IComponent> ToDict<TEntity>(this TEntity entity, params Type[] componentTypes) where TEntity : IEntity {
        var componentsToAdd = new List<Type>(componentTypes);
        var components = entity.GetComponents();
        var dict = new Dictionary<string, IComponent>();
        for (int i = 0, cLen = components.Length; i < cLen; i++) {
            if (componentTypes.Length == 0 || componentsToAdd.Contains(components[i].GetType())) {
                dict.Add(entity.contextInfo.componentNames[entity.GetComponentIndices()[i]], components[i]);
            }
        }
        return dict;
    }

    public static List<object> ToList<TEntity>(this IGroup<TEntity> group, params Type[] componentTypes) where TEntity : class, IEntity {
        var entityList = new List<object>();
        // Sorting by creationIndex keeps the output in creation order from one call to the next.
        foreach (var entity in group.GetEntities().OrderBy(x => x.creationIndex).ToArray()) {
            entityList.Add(entity.ToDict(componentTypes));
        }
        
        return entityList;
    }

    #endregion

    #region Deserialization

    /* <summary>
     * Returns the index of the passed component id for this context.
     * </summary> 
     * 
     * <param name="id">The component type name</param>
     */
    public static int GetComponentIndex<TEntity>(this IContext<TEntity> context, string id) where TEntity : class, IEntity {
        ContextInfo contextInfo = context.contextInfo;

        for (int i = 0; i < contextInfo.componentNames.Length; i++) {
            if (contextInfo.componentNames[i].Equals(id)) {
                return i;
            }
        }
        // -1 means the name is not a component of this context. The lookup scans all names
        // linearly.
        return -1;
    }

    /*
     * <summary>Deserializes a component from an object using the passed index</summary>
     * 
     * <param name="index">The index of the component type to deserialize</param>
     * <param name="data">An object containing the JSON data to deserialize</param>
     */
    public static IComponent DeserializeComponent<TEntity>(this IContext<TEntity> context, int index, object data) where TEntity: class, IEntity {
        ContextInfo contextInfo = context.contextInfo;
        // data is turned back into JSON text with ToString, so it must be an object whose ToString
        // yields JSON, such as a Json.NET token.
        return (IComponent)JsonConvert.DeserializeObject(data.ToString(), contextInfo.componentTypes[index]);
    }

    /*
    * <summary>Deserializes an entity from a dictionary</summary>
    * 
    * <param name="dict">The dictionary containing the component index keys and data values</param>
    */
    public static TEntity DeserializeEntity<TEntity>(this IContext<TEntity> context, Dictionary<string, object> dict) where TEntity : class, IEntity {  
        // The entity is created before any parsing. If a component fails to parse, the entity
        // stays in the context with only the components added so far.
        TEntity entity = context.CreateEntity();

        foreach (KeyValuePair<string, object> pair in dict) {
            int index = context.GetComponentIndex(pair.Key);

            if (index == -1) continue ; //If we are passed an unknown component name, continue to the next component. 

            IComponent component = context.DeserializeComponent(index, pair.Value);
            entity.AddComponent(index, component);
        }

        return entity;
    }

    public static List<TEntity> DeserializeGroup<TEntity>(this IContext<TEntity> context, List<object> list) where TEntity : class, IEntity {
        var returnList = new List<TEntity>();
        foreach (var obj in list) {
            // Each item is turned back into text and parsed into a name-to-data map.
            var jsonEntity = JsonConvert.DeserializeObject<Dictionary<string, object>>(obj.ToString());
            TEntity entity = DeserializeEntity(context, jsonEntity);
            returnList.Add(entity);
        }

        return returnList;
    }
    #endregion
}
