/*
 * An animator state behaviour whose update callback does nothing.
 */
using UnityEngine;

public class ridePedalingState : StateMachineBehaviour
{

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
