/*
 * Turns the rider's bike collider back on when the animator leaves the stand-by state.
 */
using UnityEngine;

namespace DownHillMasters.AnimationState
{
public class RiderStandByState : StateMachineBehaviour 
{
	private	RiderControll			riderSteve;	
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderSteve = animator.GetComponent<RiderControll>();	
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Entry found no RiderControll, so there is nothing to re-enable.
		if( riderSteve == null )
		{
			return;
		}
			
		riderSteve.Set_BikeCollider( true );		
	}
}

}
