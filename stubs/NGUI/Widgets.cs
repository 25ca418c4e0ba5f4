// Stand-in for NGUI's widgets (outside library: UIRect, UIWidget, UISprite, UITexture, UILabel, UIAtlas): they keep their values; no rendering.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of everything NGUI draws.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

/// <summary>A drawn rectangle: size, depth and colour.</summary>
public class UIWidget : UIRect
{
    [field: SerializeField] public Color color { get; set; } = Color.white;
    [field: SerializeField] public int width { get; set; } = 100;
    [field: SerializeField] public int height { get; set; } = 100;
    [field: SerializeField] public int depth { get; set; }
    [field: SerializeField] public Texture mainTexture { get; set; }

    public override float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    /// <summary>Rounds the position and resets the scale to one, keeping its signs.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
        Vector3 ls = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
    }
}

/// <summary>Shared sprite settings of UISprite and UITexture.</summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Flip
    {
        Nothing,
        Horizontally,
    }

    [SerializeField] private float mFillAmount = 1f;

    [field: SerializeField] public Flip flip { get; set; }

    /// <summary>Filled part, 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

/// <summary>A sprite of an atlas, by name.</summary>
public class UISprite : UIBasicSprite
{
    [field: SerializeField] public UIAtlas atlas { get; set; }
    [field: SerializeField] public string spriteName { get; set; }
}

/// <summary>A widget showing one texture (UIWidget.mainTexture).</summary>
public class UITexture : UIBasicSprite
{
}

/// <summary>An atlas asset; sprites are not loaded here.</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>
/// A text widget. The project's NGUI adds localized text by key (TextKey, Set_TextFormat);
/// the game's table is reached through the <see cref="Localize"/> hook the host sets.
/// </summary>
public class UILabel : UIWidget
{
    /// <summary>Localized text of a key; wired by the host to the game's table.</summary>
    public static System.Func<int, string> Localize;

    /// <summary>Raised after the language changes: labels that called Progress_AddEvent localize their text again.</summary>
    public static System.Action OnLocalize;

    [SerializeField] private string mText = "";
    [SerializeField] private int mKey;
    private System.Func<string> mLocalized;

    [field: SerializeField] public Color effectColor { get; set; } = Color.black;
    [field: SerializeField] public Font trueTypeFont { get; set; }

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; mLocalized = null; }
    }

    /// <summary>Shows the localized text of this key.</summary>
    public int TextKey
    {
        get { return mKey; }
        set { mKey = value; SetLocalized(() => Get_Text(value)); }
    }

    /// <summary>Shows the localized format of key with {0} filled by value.</summary>
    public void Set_TextFormat(int key, int value)
    {
        SetLocalized(() => string.Format(Get_Text(key), value));
    }

    /// <summary>Shows format with {0} = the localized text of key and {1}.. = args.</summary>
    public void Set_TextFormat(string format, int key, List<object> args)
    {
        SetLocalized(() =>
        {
            List<object> all = new List<object> { Get_Text(key) };
            all.AddRange(args);
            return string.Format(format, all.ToArray());
        });
    }

    /// <summary>Localizes this label's text again whenever <see cref="OnLocalize"/> is raised.</summary>
    public void Progress_AddEvent()
    {
        OnLocalize -= Relocalize;
        OnLocalize += Relocalize;
    }

    /// <summary>Fonts are not drawn here, so there is nothing to refresh.</summary>
    public void Refresh_FontType()
    {
    }

    private static string Get_Text(int key)
    {
        return Localize?.Invoke(key) ?? key.ToString();
    }

    private void SetLocalized(System.Func<string> make)
    {
        text = make();
        mLocalized = make;
    }

    private void Relocalize()
    {
        if (this == null)
        {
            OnLocalize -= Relocalize;
            return;
        }
        if (mLocalized != null)
        {
            SetLocalized(mLocalized);
        }
    }
}
