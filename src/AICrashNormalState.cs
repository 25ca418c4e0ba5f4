/*
 * On entering its animator state, switches off the wheel colliders of the opponent controller on
 * the same object, and does nothing when no controller is attached.
 */
using UnityEngine;
using RGSK;

public class AICrashNormalState : StateMachineBehaviour
{
    private OpponentControl opponentControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponentControl = animator.GetComponent<OpponentControl>();

        if (this.opponentControl == null)
        {
            return;
        }

        this.opponentControl.Set_ActiveWheelColliders(false);
    }
}
