// Stands in for the Unity engine's UI, scene loading and Game Center namespaces: only what the
// project's code and example/ call.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last asked for, or -1 while none has been.
        public static int LoadedScene = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            Debug.Log("SceneManager.LoadScene " + sceneBuildIndex);
            LoadedScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    // Empty: Menu.cs only names the namespace.
    public class GameCenterPlatform
    {
    }
}
