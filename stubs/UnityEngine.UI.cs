// Stand-in for Unity's UI package (UnityEngine.UI), which no registry serves: the members this
// project calls, as plain data. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class ScrollRect : Component
    {
        public Vector2 velocity;
    }

    public class HorizontalLayoutGroup : Component
    {
        public float spacing;
    }

    public class Button : Component { }
}
