using UnityEngine;
using BrataRen.Prototype;

namespace BrataRen.RaidNation
{
    /// <summary>
    /// Another quick way to create view is to extend existing <see cref="BaseViewController"/>, 
    /// this way you have access to all basic entity listeners, and create your custom listeners too.
    /// </summary>
    public class BackgroundController : BaseViewController, IArenaListener
    {
        private string currentId;
        private GameObject arenaGo;

        public override void RegisterListeners(GameEntity e)
        {
            base.RegisterListeners(e);

            e.AddArenaListener(this);
        }

        public void OnArena(GameEntity entity, string newId, int currentLevel, int requiredTrophyForNextLevel)
        {
            // The arena is rebuilt only when its id changes, so repeated events for the same arena
            // do nothing.
            if (currentId == null || !currentId.Equals(entity.arena.currentId))
            {
                if (arenaGo != null)
                {
                    // The old arena goes back to the pool before the new one is taken.
                    ObjectPool.GetInstance().ReturnObject(arenaGo);
                    arenaGo = null;
                }

                var arenaConfig = ConfigManager.GetConfigEntity(newId);
                var prefabPath = arenaConfig.arenaConfig.asset;
                arenaGo = ObjectPool.GetInstance().GetObject(prefabPath);

                arenaGo.transform.SetParent(transform);
                arenaGo.transform.position = Vector3.zero;
                arenaGo.SetActive(true);
                currentId = newId;
            }
        }
    }
}
