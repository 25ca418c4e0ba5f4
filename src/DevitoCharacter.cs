using UnityEngine;

/// <summary>
/// Devito's avatar on the home screen. It walks to the point MovoStartPoint gives and idles there,
/// plays the action the home scene asks for, and reports the end of that action when the clip's
/// animation event (AniEvent_AnimationEnd) fires: a street action (car, storage, shop) to the
/// scene-changing handler, any other to the task-end handler.
/// </summary>
public class DevitoCharacter : CharacterBase
{
    /// <summary>
    /// Footsteps, played by HomeMoveState while the walk state runs.
    /// </summary>
    public AudioSource walkingAudio;

    /// <summary>
    /// Dresses the avatar in the played character's equipment.
    /// </summary>
    public override void Init_Obj()
    {
        Progress_CharacterWearEquip(ItemDB.Get_CharacterDB());
    }

    public override void Update()
    {
        if (Check_MoveFinish && !CharacterMove(m_PosMove))
        {
            Check_MoveFinish = false;
            CharcterAnimationStart(KEY_ANIM_LIST.KEY_HOME_IDLE.GetKeyValue());
        }
    }

    public override void AnimationController(KEY_ANIM_LIST eAnim)
    {
        m_IsAnim = eAnim;
        IsCharcterAnimation = true;
        CharcterAnimationStart(eAnim.GetKeyValue());
    }

    /// <summary>
    /// Animation event at the end of an action clip.
    /// </summary>
    public void AniEvent_AnimationEnd()
    {
        if (m_IsAnim == KEY_ANIM_LIST.KEY_STREET_CAR || m_IsAnim == KEY_ANIM_LIST.KEY_STREET_STORAGE || m_IsAnim == KEY_ANIM_LIST.KEY_STREET_BUY)
        {
            DelegateEvent.NotifyHomeObjectAnimation(gameObject, m_IsAnim);
        }
        else
        {
            DelegateEvent.NotifyHomeAnimationEnd(gameObject, m_IsAnim);
        }
    }
}
