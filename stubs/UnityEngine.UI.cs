// Stand-in for Unity's UI package: a Text's string and an Image's sprite, drawn by nothing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
