// Stand-ins for Unity's UI, SceneManagement and EventSystems namespaces: only what the scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load happens at the end of the frame; Engine.Build makes the scene's objects.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.Scene };
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public class BaseEventData { }
}
