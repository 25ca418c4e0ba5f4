// Stand-in for NGUI's controls and events (outside library: EventDelegate, UIButtonColor, UIButton, UIToggle, UIProgressBar, UISlider): they keep their state and call their delegates; no input.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A call NGUI makes on an event (a click, a change, a tween's end).</summary>
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback mCallback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>Calls the callback; false when there is none.</summary>
    public bool Execute()
    {
        if (mCallback == null)
        {
            return false;
        }
        mCallback();
        return true;
    }

    /// <summary>Executes every delegate of the list; the list may change while it runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count)
                {
                    break;
                }
                if (list[i] != del)
                {
                    continue;
                }
            }
            ++i;
        }
    }
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>Tints the widget of tweenTarget by state (normal, hover, pressed, disabled).</summary>
public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    protected State mState = State.Normal;
    private Color? mDefaultColor;

    /// <summary>Sets the state and the target widget's colour for it (at once: nothing animates here).</summary>
    public virtual void SetState(State state, bool instant)
    {
        UIWidget widget = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
        if (widget != null && mDefaultColor == null)
        {
            mDefaultColor = widget.color;
        }
        if (mState == state)
        {
            return;
        }
        mState = state;
        if (widget != null)
        {
            widget.color = state == State.Hover ? hover : state == State.Pressed ? pressed
                : state == State.Disabled ? disabledColor : mDefaultColor.Value;
        }
    }
}

/// <summary>A button: onClick runs when it is clicked; the target sprite follows the state.</summary>
public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite;
    public string pressedSprite;

    [SerializeField] private string mNormalSprite;

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            if (mState == State.Normal)
            {
                SetSprite(value);
            }
        }
    }

    /// <summary>Enabled, and its collider (if any) enabled.</summary>
    public bool isEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        SetSprite(state == State.Hover && !string.IsNullOrEmpty(hoverSprite) ? hoverSprite
            : state == State.Pressed ? pressedSprite : state == State.Disabled ? null : mNormalSprite);
    }

    /// <summary>A click on the button: runs onClick.</summary>
    protected virtual void OnClick()
    {
        CallClick();
    }

    /// <summary>Project addition: clicks the button from code (runs onClick as a click would).</summary>
    public void CallClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }

    private void SetSprite(string sprite)
    {
        UISprite target = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
        if (target != null && !string.IsNullOrEmpty(sprite))
        {
            target.spriteName = sprite;
        }
    }
}

/// <summary>
/// A check box or radio button: value, onChange, and a group (a nonzero group keeps one
/// toggle on among the open scenes' toggles). activeSprite is shown while on.
/// </summary>
public class UIToggle : UIWidgetContainer
{
    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    public int group;
    public UIWidget activeSprite;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool mIsActive = true;
    private bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted)
            {
                startsActive = value;
            }
            else if (group == 0 || value)
            {
                Set(value, true);
            }
        }
    }

    public void Start()
    {
        if (mStarted)
        {
            return;
        }
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive, true);
    }

    /// <summary>A click flips the value (one of a group only turns on).</summary>
    private void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }

    /// <summary>Sets the state; notify runs onChange when it changes.</summary>
    public void Set(bool state, bool notify = true)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            ShowActive(state);
            return;
        }
        if (mIsActive == state)
        {
            return;
        }
        if (group != 0 && state)
        {
            foreach (UIToggle other in FindObjectsOfType<UIToggle>())
            {
                if (other != this && other.group == group)
                {
                    other.Set(false, true);
                }
            }
        }
        mIsActive = state;
        ShowActive(state);
        if (notify && current == null)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    private void ShowActive(bool state)
    {
        if (activeSprite != null)
        {
            activeSprite.alpha = state ? 1f : 0f;
        }
    }
}

/// <summary>A bar filled to value (0 to 1).</summary>
public class UIProgressBar : UIWidgetContainer
{
    [SerializeField] private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

public class UISlider : UIProgressBar
{
}
