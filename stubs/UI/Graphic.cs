// Stand-in for uGUI's UIBehaviour, Graphic and MaskableGraphic (outside library UnityEngine.UI): holds the color; no rendering.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        /// <summary>Tint of the graphic (white by default, as in uGUI).</summary>
        public virtual Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
