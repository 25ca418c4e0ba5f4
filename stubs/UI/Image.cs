// Stand-in for uGUI's Image (outside library UnityEngine.UI): holds its color; no rendering.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
    }
}
