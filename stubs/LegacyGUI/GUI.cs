// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, TextAnchor; outside library UnityEngine.IMGUIModule): styles hold values; nothing is drawn (no renderer).
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUI
    {
        /// <summary>No renderer: the label is not drawn.</summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
        }
    }
}
