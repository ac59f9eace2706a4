// Stand-in for Unity's UnityEngine.UI: the components that the game holds, with the members it calls.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
    }
}
