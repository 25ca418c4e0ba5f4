/*
 * While the runner is in the run state, a run effect is attached and the runner's sound plays.
 * Both stop on exit.
 */
using UnityEngine;

public class RunState : StateMachineBehaviour 
{
	private RunnerControll runnerControl;

	private EffectObj runEffectObj = null;
	
	public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		runnerControl = animator.GetComponent<RunnerControll>();
		
		// Without a RunnerControll, no effect or sound starts.
		if( runnerControl == null )
		{
			return;
		}

		runEffectObj = EffectMgr.GetInstance().FireEffect(
		                                         EffectMgr.EFFECT_TYPE.PLAYSCENE_RUN,
		                                         animator.gameObject,
		                                         Vector3.zero
		                                         );

		if( runnerControl.runnerSound != null )
		{		
			runnerControl.runnerSound.Play();
		}
	}
	
	public override void OnStateExit( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		if( runEffectObj != null )
		{
			runEffectObj.DeadSelf();
			runEffectObj = null;
		}

		// runnerControl may be null if entry returned early.
		if( runnerControl != null && runnerControl.runnerSound != null )
		{
			runnerControl.runnerSound.Stop();
		}
	}
}
