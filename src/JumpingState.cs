/*
 * Watches the rider's rigidbody during the jump and releases all of its constraints once, at the
 * apex.
 */
using UnityEngine;

public class JumpingState : StateMachineBehaviour 
{
	private	Rigidbody		riderRigidbody;	
	private	bool			bHighest = false;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderRigidbody = animator.GetComponent<Rigidbody>();
		
		if( riderRigidbody == null )
		{
			return;		
		}

		bHighest = false;
	}		


	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// The first update with downward velocity marks the apex. bHighest, which is reset on
		// entry, stops the constraints from being cleared again.
		if( riderRigidbody.velocity.y < 0f && bHighest == false )
		{
			bHighest = true;
			riderRigidbody.constraints = RigidbodyConstraints.None;
		}
	}
}
