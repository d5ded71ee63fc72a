using System.Linq;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using System.Collections.Generic;
using Game.Data.Export;
using Newtonsoft.Json;

//you can extend this class with your own code
[Config, Unique]
public class ConfigComponent : IComponent 
{
	// array of config entities where
	// Key: id of entity, also names the json sheet it came from
	// Value: config entity for each component
	public Dictionary<string, ConfigEntity> entities;
}

/// <summary>
/// Config manager to access all confiugration entities.
/// </summary>
public static class ConfigManager
{
	/// <summary>
	/// ONLY EXTENDS configuration files, do not over write them.
	/// </summary>
	/// <param name="path">Path to file</param>
	public static void LoadFile(string path)
	{
		// Loading is additive: several files can fill the same config ids, but each component may
		// be set only once per id.
		var contexts = Contexts.sharedInstance;
		var configContext = contexts.config;
		ConfigEntity config;
		if (!configContext.hasConfig)
		{
			config = configContext.SetConfig(new Dictionary<string, ConfigEntity>());
		}
		else
		{
			config = configContext.configEntity;
		}

		var jsonString = Resources.Load<TextAsset>(path);
		// Top-level key is the entity id; the inner keys are component names mapped to raw data.
		var allConfigs = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(jsonString.text);

		foreach (var pair in allConfigs)
		{
			ConfigEntity e; //config for an entity
			if (config.config.entities.ContainsKey(pair.Key))
			{
				//add to existing list, do not over do not!!!
				e = config.config.entities[pair.Key];
			}
			else
			{
				//create new
				e = configContext.CreateEntity();
				e.AddId(pair.Key);
				config.config.entities.Add(pair.Key, e);
			}

			foreach (var component in pair.Value)
			{
				// Unknown component names are skipped silently.
				var componentIndex = configContext.GetComponentIndex(component.Key);
				if (componentIndex != -1)
				{
					var componentData =
						configContext.DeserializeComponent(componentIndex, component.Value);
					if (componentData != null)
					{ 
						// A second file supplying the same component for an id is logged as an
						// error and the first value is kept.
						if (!e.HasComponent(componentIndex))
						{
							e.AddComponent(componentIndex, componentData);
						}
						else
						{
							Debug.LogErrorFormat("{0} component is already added to {1} config!",
								component.Key, pair.Key);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Gets configuration for a given entity ID.
	/// </summary>
	public static ConfigEntity GetConfigEntity(string id)
	{
		// A missing id logs an error and returns null, so callers must check the result before
		// using it.
		if (Contexts.sharedInstance.config.config.entities.ContainsKey(id))
            return Contexts.sharedInstance.config.config.entities[id];
		Debug.LogError($"Cannot find config entity for '{id}'");
		return null;
	}

	public static ConfigEntity[] GetConfigEntities(IMatcher<ConfigEntity> matcher)
	{
        var group = Contexts.sharedInstance.config.GetGroup(matcher);
        return group.GetEntities();
	}

    public static ConfigEntity GetConfigEntity(this GameEntity entity)
    {
        return GetConfigEntity(entity.id.value);
    }
}
