// Stand-in for Unity's UnityEngine.SceneManagement: one scene, whose name the host sets
// (SceneManager.activeSceneName, "Main" by default; the start program sets the scene it starts).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static string activeSceneName { get; set; } = "Main";
        public static Scene GetActiveScene() { return new Scene { name = activeSceneName }; }
    }
}
