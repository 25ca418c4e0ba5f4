/*
 * Reports skill success to the rider each time the animator enters this state.
 */
using UnityEngine;

public class SkillEndState : StateMachineBehaviour {

	private RiderControll riderSteve;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderSteve = animator.GetComponent<RiderControll>();		
		riderSteve.Progress_SuccessSkill();
	}
}
