// Stand-in for Unity's scene management: MainManager names this namespace and calls nothing in it.
namespace UnityEngine.SceneManagement
{
    /// <summary>No other scene is loaded here.</summary>
    public static class SceneManager { }
}
