/*
 * For a skill animation state on a player rider, spawns five skill effects when the state is
 * entered: one on the rider's object, two on the spine bone and one on each foot bone. While the
 * state runs it calls the rider's skill-fail progress every frame, and on exit it removes all five
 * effects. Nothing is spawned when no RiderControll is on the animator's object.
 */
using UnityEngine;

public class SteveSkill10State : StateMachineBehaviour
{
    /// <summary>
    /// Set in OnStateEnter and used by OnStateUpdate; the five effect handles let OnStateExit
    /// remove exactly what this state spawned.
    /// </summary>
    private RiderControll riderSteve = null;
    private EffectObj skillEffect01 = null;
    private EffectObj skillEffect02 = null;
    private EffectObj skillEffect03 = null;
    private EffectObj skillEffect04 = null;
    private EffectObj skillEffect05 = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        riderSteve = animator.GetComponent<RiderControll>();

        if (riderSteve == null)
        {
            return;
        }

        // Each effect is placed on its target object with a zero offset.
        this.skillEffect01 = EffectMgr.GetInstance().FireEffect(
            EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_10_C01,
            this.riderSteve.gameObject,
            Vector3.zero);

        this.skillEffect02 = EffectMgr.GetInstance().FireEffect(
            EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_10_C02,
            this.riderSteve.boneSpine,
            Vector3.zero);

        // A second effect goes on the same spine bone as the one before it, so two effects share
        // that bone.
        this.skillEffect03 = EffectMgr.GetInstance().FireEffect(
            EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_10_C03,
            this.riderSteve.boneSpine,
            Vector3.zero);

        this.skillEffect04 = EffectMgr.GetInstance().FireEffect(
            EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_10_L,
            this.riderSteve.boneLFoot,
            Vector3.zero);

        this.skillEffect05 = EffectMgr.GetInstance().FireEffect(
            EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_10_R,
            this.riderSteve.boneRFoot,
            Vector3.zero);
    }

    /// <summary>
    /// Called on every update of this state, so Progress_SkillFail runs once per frame for as long
    /// as the state lasts.
    /// </summary>
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.riderSteve.Progress_SkillFail();
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Each handle is removed through DeadSelf and then nulled, so a repeated exit, or an entry
        // that spawned nothing, leaves nothing to remove.
        if (this.skillEffect01 != null)
        {
            this.skillEffect01.DeadSelf();
            this.skillEffect01 = null;
        }

        if (this.skillEffect02 != null)
        {
            this.skillEffect02.DeadSelf();
            this.skillEffect02 = null;
        }

        if (this.skillEffect03 != null)
        {
            this.skillEffect03.DeadSelf();
            this.skillEffect03 = null;
        }

        if (this.skillEffect04 != null)
        {
            this.skillEffect04.DeadSelf();
            this.skillEffect04 = null;
        }

        if (this.skillEffect05 != null)
        {
            this.skillEffect05.DeadSelf();
            this.skillEffect05 = null;
        }
    }
}
