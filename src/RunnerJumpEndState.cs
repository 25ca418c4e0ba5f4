/*
 * Fires the ride jump-end effect on the animated object when this animator state is entered.
 */
using UnityEngine;

public class RunnerJumpEndState : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        EffectMgr.GetInstance().FireEffect(EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_JUMP_END, animator.gameObject, Vector3.zero);
    }
}
