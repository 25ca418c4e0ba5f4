using UnityEngine;

/// <summary>
/// Added to the target state. It takes no action on enter or update, so the clip plays unchanged.
/// </summary>
public class PlayTargetState : StateMachineBehaviour {

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

		if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1) {
		}
	}
}
