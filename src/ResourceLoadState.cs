/*
 * Creates an "ObjectPool" parent object, initialises the shared pool under it and registers two
 * prefabs keyed by their resource paths, then moves to LoadGameState.
 */
using UnityEngine;

public class ResourceLoadState : State
{
	public ResourceLoadState() { }

	public override void Execute()
	{
		var groupObject = new GameObject("ObjectPool");
		var pool = ObjectPool.GetInstance();
		pool.Init(groupObject.transform);
		pool.RegisterObject("Prefabs/VFX/MergeParticle", "Prefabs/VFX/MergeParticle", 2);
		pool.RegisterObject("Prefabs/FX/BoxOpenFX", "Prefabs/FX/BoxOpenFX", 1);
		LoadGameState state = new LoadGameState();
		machine.ChangeState(state);
	}
}
