/*
 * Plays pooled visual effects and tracks each one by an integer id from a running counter. Play
 * takes an object from ObjectPool, places and activates it, and for a non-looping effect creates a
 * VFXTime entity holding its duration; VFXTimeSystem counts that down, then calls Stop and the
 * completion callback. Looping effects get no timer and stay until Stop is called with their id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public class VFXService
    {
        private class VFXData
        {
            public GameObject go;
            public GameEntity timeEntity;

            public VFXData(GameObject go, GameEntity timeEntity)
            {
                this.go = go;
                this.timeEntity = timeEntity;
            }
        }
        
        private int counter;

        private Dictionary<int, VFXData> vfxs;

        private GameContext gameContext;
        private ObjectPool pool;

        public VFXService()
        {
            counter = 0;
            vfxs = new Dictionary<int, VFXData>();

            gameContext = Contexts.sharedInstance.game;
            pool = ObjectPool.GetInstance();
        }

        /// <summary>
        /// Ids increase by one per successful call; when the object has no IVFXView, the exception
        /// is thrown before the counter moves.
        /// </summary>
        public int Play(string path, Vector2 position, Action onComplete = null, Transform parent = null)
        {
            GameObject go = pool.GetObject(path);
            int id = counter;
            
            IVFXView vfxView = go.GetComponent<IVFXView>();
            if (vfxView == null)
            {
                throw new Exception($"Cannot get VFXView from '{path}'");
            }

            GameEntity timeEntity = null;
            bool loop = vfxView.IsLoop();
            if (!loop)
            {
                float time = vfxView.GetDuration();                
                timeEntity = gameContext.CreateEntity();
                timeEntity.AddVFXTime(false, onComplete, id, time);
            }
            
            go.transform.SetParent(parent);
            go.transform.localPosition = position;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            vfxView.Play();

            counter++;
            vfxs.Add(id, new VFXData(go, timeEntity));

            return id;
        }

        /// <summary>
        /// Unknown or already stopped ids are ignored. Returning the object to the pool and
        /// flagging a live timer makes VFXTimeSystem destroy that timer on its next Execute without
        /// calling onComplete.
        /// </summary>
        public void Stop(int id)
        {
            if (vfxs.ContainsKey(id))
            {
                VFXData data = vfxs[id];
                vfxs.Remove(id);
                pool.ReturnObject(data.go);

                if (data.timeEntity != null && data.timeEntity.isEnabled)
                {
                    data.timeEntity.vFXTime.isForceStopped = true;
                }
            }
        }
    }
}
