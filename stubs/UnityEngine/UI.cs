// Stand-in for UnityEngine.UI (Text and Image, as colour only) and UnityEngine.SceneManagement,
// which one script imports and does not use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
