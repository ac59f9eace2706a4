// Stand-in for Unity's UnityEngine.SceneManagement: a load drops the live objects of the scene
// before and records the scene's name for the host. The game's other scenes (End, Info, Tips)
// are engine scenes of the larger game and are not written.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last loaded; null until one is.
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            loadedScene = sceneName;
        }
    }
}
