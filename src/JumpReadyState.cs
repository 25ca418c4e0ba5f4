/*
 * Leaves entry and update empty and only sets the NotJump animator bool on exit.
 */
using UnityEngine;

public class JumpReadyState : StateMachineBehaviour 
{
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		
	}
	
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		
	}
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Set when leaving the ready state, whichever transition is taken.
		animator.SetBool("NotJump", true);	
	}
}
