// Stand-in for NGUI's panels and layout (outside library: UIPanel, UIScrollView, UICenterOnChild, SpringPanel, UIGrid, UIAnchor): positions are kept and moved; no clipping or touch.
using UnityEngine;

/// <summary>A panel: alpha and the clip offset of its scrolled content.</summary>
public class UIPanel : UIRect
{
    [SerializeField] private float mAlpha = 1f;

    [field: SerializeField] public Vector2 clipOffset { get; set; }

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}

/// <summary>A scroll view; there is no touch input here, so press and drag change nothing.</summary>
public class UIScrollView : MonoBehaviour
{
    public void Press(bool pressed)
    {
    }

    public void Drag()
    {
    }
}

/// <summary>Centers the scroll view's panel on an item.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    /// <summary>
    /// Project addition: springs the panel above this object so that the world position pos
    /// comes to the panel's center, then calls onFinished.
    /// </summary>
    public void Progress_ItemLeftCenter(Vector3 pos, SpringPanel.OnFinished onFinished)
    {
        UIPanel panel = GetComponentInParent<UIPanel>();
        if (panel == null)
        {
            return;
        }
        Transform pt = panel.transform;
        Vector3 offset = pt.InverseTransformPoint(pos) - new Vector3(panel.clipOffset.x, panel.clipOffset.y, 0f);
        offset.z = 0f;
        SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
    }
}

/// <summary>Moves a panel towards target each Update (moving its clip offset the other way), then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    protected void Update()
    {
        // NGUI's spring: a lerp of strength / 1000 for each millisecond of the frame.
        int ms = Mathf.RoundToInt(Mathf.Min(Time.unscaledDeltaTime, 1f) * 1000f);
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Pow(1f - 0.001f * strength, ms));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
        }
        if (done && onFinished != null)
        {
            onFinished();
        }
    }
}

/// <summary>Lays its active children out in cells, row by row.</summary>
public class UIGrid : UIWidgetContainer
{
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Lays the children out at the next Update.</summary>
    public bool repositionNow
    {
        set
        {
            if (value)
            {
                enabled = true;
            }
        }
    }

    protected void Start()
    {
        Reposition();
        enabled = false;
    }

    protected void Update()
    {
        Reposition();
        enabled = false;
    }

    /// <summary>Places each active child at its cell, from the top left (x right, y down).</summary>
    public void Reposition()
    {
        int x = 0;
        int y = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            float depth = t.localPosition.z;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

/// <summary>Anchors a widget to a screen side; nothing is laid out here.</summary>
public class UIAnchor : MonoBehaviour
{
}
