// Stand-in for Unity's legacy GUIElement and GUIText components (outside library, removed in Unity 2019.3): hold their values; nothing is drawn.
namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
    }

    public class GUIText : GUIElement
    {
        public Color color { get; set; }

        public Vector2 pixelOffset { get; set; }
    }
}
