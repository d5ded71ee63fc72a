/*
 * Plays and stops visual effects on this transform in response to effect events. Instances are
 * keyed by VFX name, so at most one runs per name. Effects that won't be removed restart a VFX
 * aimed at this entity. Effects that will be removed share a reference-counted one, which removals
 * decrement and stop at zero. Executed effects restart the affector VFX. Flying events switch the
 * physics body off and on. Init must supply the body and register listeners before events arrive,
 * and Clear stops every instance.
 */
using System.Collections.Generic;
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Services;
using UnityEngine;

public class EffectViewController : MonoBehaviour, IEffectAddedListener, IEffectRemovedListener, IExecutedEffectsListener,
    IFlyingListener, IFlyingRemovedListener
{
    private BrataRen.RaidNation.PhysicsBody body;
    /// <summary>
    /// VFX key to playing instance id and reference count.
    /// </summary>
    private Dictionary<string, VFXData> effectVFX = new Dictionary<string, VFXData>();

    private class VFXData
    {
        /// <summary>
        /// id comes from VFX.Play; count is the number of removable effects sharing the key, 0 for
        /// one-shots.
        /// </summary>
        public int id;
        public int count;

        public VFXData(int id, int count)
        {
            this.id = id;
            this.count = count;
        }
    }

    public void Init(BrataRen.RaidNation.PhysicsBody body, GameEntity entity)
    {
        entity.AddExecutedEffectsListener(this);
        entity.AddEffectAddedListener(this);
        entity.AddEffectRemovedListener(this);
        entity.AddFlyingListener(this);
        entity.AddFlyingRemovedListener(this);
        this.body = body;
    }

    public void OnFlying(GameEntity entity)
    {
        body.SetSimulated(false);
     }

    public void OnFlyingRemoved(GameEntity entity)
    {
        body.SetSimulated(true);
         
    }

    public void OnEffectAdded(GameEntity entity, List<EffectEntity> effects)
    {
        foreach (var effect in effects)
        {
            var vfxKey = string.Empty;
            // Only effects targeting this entity supply a key; others stay empty and are skipped.
            if (effect.effect.effectedEntity == entity)
            {
                vfxKey = effect.effect.affectedVfx;
            }

            // The literal string "null" counts as no VFX.
            if (!string.IsNullOrEmpty(vfxKey) && !vfxKey.Equals("null"))
            {
                if (!effect.effect.willBeRemoved)
                {
                    // Stops any instance under this key so it restarts, and so the Add below
                    // doesn't throw on a duplicate key.
                    if (effectVFX.ContainsKey(vfxKey))
                    {
                        GameServices.VFX.Stop(effectVFX[vfxKey].id);
                        effectVFX.Remove(vfxKey);
                    }

                    // Handed to Play; it drops the key from the map if it is still present.
                    System.Action callback = () =>
                    {
                        if (effectVFX.ContainsKey(vfxKey))
                        {
                            effectVFX.Remove(vfxKey);
                        }
                    };
                    int vfxId = GameServices.VFX.Play(vfxKey, Vector3.zero, callback, transform);
                    effectVFX.Add(vfxKey, new VFXData(vfxId, 0));
                }
                else
                {
                    // Removable effects share one instance: e.g. two stacked effects give count 2,
                    // and removing one leaves it playing. The first starts with count 1 and no
                    // callback, so it lasts until the count reaches zero.
                    if (effectVFX.ContainsKey(vfxKey))
                    {
                        effectVFX[vfxKey].count++;
                    }
                    else
                    {
                        int vfxId = GameServices.VFX.Play(vfxKey, Vector3.zero, null, transform);
                        effectVFX.Add(vfxKey, new VFXData(vfxId, 1));
                    }
                }
            }
        }
    }

    public void OnEffectRemoved(GameEntity entity, List<EffectEntity> effects)
    {
        foreach (var effect in effects)
        {
            var vfxKey = effect.effect.affectedVfx;
            if (!string.IsNullOrEmpty(vfxKey) && !vfxKey.Equals("null"))
            {
                if (effectVFX.ContainsKey(vfxKey))
                {
                    effectVFX[vfxKey].count--;
                    // The VFX stops and its entry is dropped once no removable effect still uses
                    // it.
                    if (effectVFX[vfxKey].count <= 0)
                    {
                        GameServices.VFX.Stop(effectVFX[vfxKey].id);
                        effectVFX.Remove(vfxKey);
                    }
                }
            }
        }
    }

    public void OnExecutedEffects(GameEntity entity, List<EffectData> data)
    {
        foreach (var effect in data)
        {
            // The affector VFX is restarted on every execution.
            var vfxKey = effect.affectorVfx;

            if (!string.IsNullOrEmpty(vfxKey) && !vfxKey.Equals("null"))
            {
                if (effectVFX.ContainsKey(vfxKey))
                {
                    GameServices.VFX.Stop(effectVFX[vfxKey].id);
                    effectVFX.Remove(vfxKey);
                }

                System.Action callback = () =>
                {
                    if (effectVFX.ContainsKey(vfxKey))
                    {
                        effectVFX.Remove(vfxKey);
                    }
                };
                int vfxId = GameServices.VFX.Play(vfxKey, Vector3.zero, callback, transform);
                // Stored with count 1, so one matching removal stops it.
                effectVFX.Add(vfxKey, new VFXData(vfxId, 1));
            }
        }
    }

    public void Clear()
    {
        // Stops every tracked instance, then empties the map.
        foreach (var entry in effectVFX)
        {
            GameServices.VFX.Stop(entry.Value.id);
        }

        effectVFX.Clear();
    }
}
