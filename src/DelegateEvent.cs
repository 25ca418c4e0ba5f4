using System;
using UnityEngine;

/// <summary>
/// Static event hub of the home screen. The language event takes any number of listeners; each
/// home notification has one handler, which the Replace_ methods set (the newest HomeScene wins).
/// A notification with no handler does nothing.
/// </summary>
public static class DelegateEvent
{
    public static event Action<ELANGUAGE> e_NotifyInfoLocalization;

    private static Action<GameObject, KEY_ANIM_LIST> notifyHomeAnimation;
    private static Action<GameObject, KEY_ANIM_LIST> notifyHomeAnimationEnd;
    private static Action<GameObject, KEY_ANIM_LIST> notifyHomeObjectAnimation;
    private static Action<GameObject, KEY_ANIM_LIST> notifyInfoHomeReward;

    /// <summary>
    /// Tells every localization listener that the language is now language, and has the labels
    /// that asked to follow the language (UILabel.Progress_AddEvent) localize their text again.
    /// </summary>
    public static void Refresh_LocalText(ELANGUAGE language)
    {
        if (e_NotifyInfoLocalization != null)
        {
            e_NotifyInfoLocalization(language);
        }
        if (UILabel.OnLocalize != null)
        {
            UILabel.OnLocalize();
        }
    }

    public static void Replace_NotifyHomeAnimation(Action<GameObject, KEY_ANIM_LIST> handler)
    {
        notifyHomeAnimation = handler;
    }

    public static void Replace_NotifyHomeAnimationEnd(Action<GameObject, KEY_ANIM_LIST> handler)
    {
        notifyHomeAnimationEnd = handler;
    }

    public static void Replace_NotifyHomeObjectAnimation(Action<GameObject, KEY_ANIM_LIST> handler)
    {
        notifyHomeObjectAnimation = handler;
    }

    public static void Replace_NotifyInfoHomeReward(Action<GameObject, KEY_ANIM_LIST> handler)
    {
        notifyInfoHomeReward = handler;
    }

    /// <summary>
    /// Asks the home character to play anim; sender may be null.
    /// </summary>
    public static void NotifyPlayCharacterAnimation(GameObject sender, KEY_ANIM_LIST anim)
    {
        Notify(notifyHomeAnimation, sender, anim);
    }

    /// <summary>
    /// The home character finished the task animation anim.
    /// </summary>
    public static void NotifyHomeAnimationEnd(GameObject sender, KEY_ANIM_LIST anim)
    {
        Notify(notifyHomeAnimationEnd, sender, anim);
    }

    /// <summary>
    /// A street action (car, storage, shop) finished; sender is the object that played it.
    /// </summary>
    public static void NotifyHomeObjectAnimation(GameObject sender, KEY_ANIM_LIST anim)
    {
        Notify(notifyHomeObjectAnimation, sender, anim);
    }

    private static void Notify(Action<GameObject, KEY_ANIM_LIST> handler, GameObject sender, KEY_ANIM_LIST anim)
    {
        if (handler != null)
        {
            handler(sender, anim);
        }
    }
}
