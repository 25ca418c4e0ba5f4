// Stand-in for uGUI's Text (outside library UnityEngine.UI): holds its text and font; no rendering.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";

        public Font font { get; set; }
    }
}
