/*
 * Runs one skill animation state. On entry it fires two effects on the rider's frame bone and
 * plays the skill sound. On every update it calls Progress_SkillFail, and on exit it removes both
 * effects.
 */
using UnityEngine;

public class SteveSkill01State : StateMachineBehaviour {
	
	private	RiderControll	riderSteve;

	private	EffectObj		skillEffect01 = null;
	private	EffectObj		skillEffect02 = null;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		riderSteve = animator.GetComponent<RiderControll>();
			
		skillEffect01 = EffectMgr.GetInstance().FireEffect(
			                       EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_01,
			                       riderSteve.boneFrame,
			                       Vector3.zero
			                       );
		
			skillEffect02 = EffectMgr.GetInstance().FireEffect(
			                       EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_01_01,
			                       riderSteve.boneFrame,
			                       Vector3.zero
			                       );

		SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillRoller );
	}
	/// <summary>
	/// Called on each frame that the state is active, not once.
	/// </summary>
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
