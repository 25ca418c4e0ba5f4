/*
 * On entering the riding state, turns the opponent's wheel colliders back on if they are off, then
 * clears the fall-to-ground and skill-success triggers.
 */
using UnityEngine;
using RGSK;

public class AIRideBikeState : StateMachineBehaviour
{
    private OpponentControl opponentControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponentControl = animator.GetComponent<OpponentControl>();

        if (this.opponentControl == null)
        {
            return;
        }

        if (!this.opponentControl.Check_WheelColliderActive())
        {
            this.opponentControl.Set_ActiveWheelColliders(true);
        }

        // An Animator trigger stays set until a transition uses it, so clearing these keeps a
        // trigger left over from earlier from moving the machine out of this state at once.
        animator.ResetTrigger("FallToGroundTrigger");
        animator.ResetTrigger("SkillSuccessTrigger");
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }
}
