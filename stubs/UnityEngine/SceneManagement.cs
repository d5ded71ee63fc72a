// Stand-in for Unity's UnityEngine.SceneManagement: one scene, whose name the host sets
// (SceneManager.activeSceneName, "Main" by default; the start program sets the scene it starts).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get { return 0; } }
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return true; }
        // The scene's root objects (Resources templates excluded), in creation order.
        public GameObject[] GetRootGameObjects()
        {
            return System.Array.FindAll(GameObject.All(), g => g.transform.parent == null && !g.asset);
        }
    }

    public static class SceneManager
    {
        public static string activeSceneName { get; set; } = "Main";
        public static Scene GetActiveScene() { return new Scene { name = activeSceneName }; }
    }
}
