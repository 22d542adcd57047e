// Stand-in for UnityEngine.SceneManagement.SceneManager: the load happens at the frame's end.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            StandIn.sceneToLoad = sceneBuildIndex;
        }
    }
}
