using UnityEngine;

/// <summary>
/// Base of every scene controller. It holds the fade timings the scenes read, the screen lock
/// that popups set while they are busy, and the PS4 key handlers, empty as in PopupBase, that a
/// scene overrides for the keys it reacts to.
/// </summary>
public class BaseScene : MonoBehaviour
{
    [Header("Fade")]
    public float fadeInDuration = 0.5f;
    public float showDuration = 1.0f;
    public float fadeOutDuration = 0.5f;

    /// <summary>
    /// While true the scene's buttons ignore input.
    /// </summary>
    public bool ScreenLock;

    public bool Check_ScreenLock()
    {
        return ScreenLock;
    }

    /// <summary>
    /// A scene calls this when it is ready to leave; each scene overrides it.
    /// </summary>
    public virtual void ChangeScene()
    {
    }

    /// <summary>
    /// Fades out over duration, then calls the method named methodName on this scene.
    /// </summary>
    public void FadeOut(float duration, string methodName)
    {
        Invoke(methodName, duration);
    }

    #region PS4 keys

    public virtual void Progress_EventStart(PSKEY_LIST eKey)
    {
    }

    public virtual void PS4UDRL(PSKEY_LIST eKey)
    {
    }

    public virtual void PS4R1()
    {
    }

    public virtual void PS4L1()
    {
    }

    public virtual void PS4O()
    {
    }

    public virtual void PS4X()
    {
    }

    public virtual void PS4Square()
    {
    }

    public virtual void PS4Triangle()
    {
    }

    #endregion
}
