/*
 * Skill state that fires one effect on the rider's left foot bone and one on the frame bone and
 * plays the skill sound. It calls Progress_SkillFail on each update and removes both effects on
 * exit.
 */
using UnityEngine;

public class SteveSkill05State : StateMachineBehaviour 
{
	private RiderControll	riderSteve;
	
	private	EffectObj		skillEffect01 = null;

	private	EffectObj		skillEffect02 = null;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		riderSteve = animator.GetComponent<RiderControll>();
		
		skillEffect01 = EffectMgr.GetInstance().FireEffect(
			                       EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_05,
			                       riderSteve.boneLFoot,
			                       Vector3.zero
			                       );
		
		skillEffect02 = EffectMgr.GetInstance().FireEffect(
			                       EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_05_01,
			                       riderSteve.boneFrame,
			                       Vector3.zero
			                       );

		SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillRightKick );
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderSteve.Progress_SkillFail();
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Each effect is checked and cleared on its own, so exit still works if either spawn
		// returned null.
		if( skillEffect01 != null )
		{
			skillEffect01.DeadSelf();
			skillEffect01 = null;
		}

		if( skillEffect02 != null )
		{
			skillEffect02.DeadSelf();
			skillEffect02 = null;
		}
	}
}
