// Stand-in for Unity's scene management (UnityEngine.SceneManagement): scenes by build index, as
// Host registers them. LoadScene only records the request; Host.Frame loads it.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public bool IsValid()
        {
            return buildIndex == Host.activeScene;
        }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Host.scenes.Count;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeScene };
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            return new Scene { buildIndex = buildIndex };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
        }
    }
}
