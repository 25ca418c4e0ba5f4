/*
 * Skill state that attaches one effect to the rider and plays its sound. It calls
 * Progress_SkillFail on each update and removes the effect when the state exits.
 */
using UnityEngine;

public class SteveSkill03State : StateMachineBehaviour 
{
	
	private RiderControll	riderSteve;

	private	EffectObj		skillEffect01 = null;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		riderSteve = animator.GetComponent<RiderControll>();
		
		// Without a RiderControll, no effect or sound starts.
		if( riderSteve == null )
		{
			return;
		}
		
		skillEffect01 = EffectMgr.GetInstance().FireEffect(
			EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_03,
			riderSteve.gameObject,
			Vector3.zero
		);

		SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillThomas );
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderSteve.Progress_SkillFail();
	}	
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if( skillEffect01 != null )
		{
			skillEffect01.DeadSelf();
			skillEffect01 = null;
		}
	}
}
