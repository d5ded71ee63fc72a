/*
 * Keeps a Unity asset listing soldier prefab entries, each pairing an id with a prefab name, and
 * exposes it through a static accessor. The accessor loads the asset from Resources on first use
 * and caches it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.Prototype {
    [CreateAssetMenu]
    public class ImageFactory : ScriptableObject
    {
        private static ImageFactory instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static ImageFactory Instance
        {
            get
            {

                // If Resources has no asset named ImageFactory, Load returns null, so each later
                // access tries again.
                if (instance == null)
                {
                    instance = Resources.Load<ImageFactory>("ImageFactory");
                }
                return instance;
            }
        }

        [SerializeField] private List<SoldierPrefabData> prefabs;

        public List<SoldierPrefabData> Prefabs => prefabs;
    }

    [System.Serializable]
    public class SoldierPrefabData
    {
        public string id;
        public string prefabName;
    }
}
