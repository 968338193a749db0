// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement): a load swaps the
// scene by its build index after the frame's Updates (EngineHost.frame).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            EngineHost.next_scene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = EngineHost.scene_index };
        }
    }
}
