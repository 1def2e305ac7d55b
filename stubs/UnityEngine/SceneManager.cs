// A plain stand-in for Unity's scene manager: the host loads the scene at the frame's end.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
    public string name;
}

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Host.Load(sceneName);

    public static void LoadScene(int sceneBuildIndex) => Host.Load(sceneBuildIndex);

    public static Scene GetActiveScene() => Host.scene;
}
