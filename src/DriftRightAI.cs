/*
 * Spawns two right-drift high-speed effects on the animated object when the drift state is
 * entered, and removes both when the state is left.
 */
using UnityEngine;

public class DriftRightAI : StateMachineBehaviour
{
    /// <summary>
    /// The handles are kept so that OnStateExit removes exactly the effects this state spawned.
    /// </summary>
    private EffectObj driftEffect01 = null;
    private EffectObj driftEffect02 = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.driftEffect01 = EffectMgr.GetInstance().FireEffect(
            EffectMgr.EFFECT_TYPE.PLAYSCENE_DRIFT_RIGHT_HIGHSPEED_01,
            animator.gameObject,
            Vector3.zero);
        this.driftEffect02 = EffectMgr.GetInstance().FireEffect(
        EffectMgr.EFFECT_TYPE.PLAYSCENE_DRIFT_RIGHT_HIGHSPEED_02,
            animator.gameObject,
            Vector3.zero);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Each handle is nulled after DeadSelf, so a second exit, or an exit where spawning
        // returned null, removes nothing.
        if (this.driftEffect01 != null)
        {
            this.driftEffect01.DeadSelf();
            this.driftEffect01 = null;
        }

        if (this.driftEffect02 != null)
        {
            this.driftEffect02.DeadSelf();
            this.driftEffect02 = null;
        }
    }
}
