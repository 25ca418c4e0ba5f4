/*
 * Skill state that spawns one effect on the animator's object and plays its sound. It calls
 * Progress_SkillFail each frame and removes the effect on exit.
 */
using UnityEngine;

public class SteveSkill02State : StateMachineBehaviour {

	
	private	RiderControll	riderSteve;
	
	private	EffectObj		skillEffect = null;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		riderSteve = animator.GetComponent<RiderControll>();
		
		// Without a RiderControll, no effect or sound starts.
		if( riderSteve == null )
		{
			return;
		}
		
		skillEffect = EffectMgr.GetInstance().FireEffect(
			EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_SKILL_02,
			animator.gameObject,
			Vector3.zero
		);

		SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillAllEars );
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderSteve.Progress_SkillFail();
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if( skillEffect != null )
		{
			skillEffect.DeadSelf();
			skillEffect = null;
		}
	}
}
