/*
 * Animator state behaviour that caches the Rigidbody on the animator's GameObject when the state
 * is entered, and retries that lookup on each update while it is still missing.
 */
using UnityEngine;


public class BoosterModeState : StateMachineBehaviour
{
    private Rigidbody riderRigidbody;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        riderRigidbody = animator.GetComponent<Rigidbody>();
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(riderRigidbody == null)
        {
            riderRigidbody = animator.GetComponent<Rigidbody>();
            return;
        }
    }
}
