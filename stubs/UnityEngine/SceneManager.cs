// Stand-in for Unity's SceneManager (the engine is not here): the scene loads at the end of the
// frame, built by StandInLoop.sceneBuilder.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            StandInLoop.sceneToLoad = sceneBuildIndex;
        }
    }
}
