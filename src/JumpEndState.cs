/*
 * Handles landing from a jump. On entry it plays the landing sound, levels the rider's pitch,
 * fires the booster trigger if boost is active and spawns a landing effect. On exit it returns the
 * camera to its normal view and removes the effect.
 */
using UnityEngine;

public class JumpEndState : StateMachineBehaviour 
{
	private	RiderControll	riderSteve;

	private	CamBasePos	cameraBasePos = null;

	private	EffectObj		jumpEndEffect = null;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		riderSteve = animator.GetComponent<RiderControll>();

		SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bikeLandingSound );

		// Zeroes the x angle and keeps y and z, so the rider lands level whatever pitch it had in
		// the air.
		riderSteve.transform.localRotation = Quaternion.Euler( 
		                                		0f, 
		                                        riderSteve.transform.eulerAngles.y, 
		                                        riderSteve.transform.eulerAngles.z
												);

		cameraBasePos = 
		CameraMgr.Instance.GetCamBasePos( riderSteve.Get_PlayerNum );

		if( riderSteve.Check_IsBoost () == true )
		{
			animator.SetTrigger("BoosterStartTrigger");
		}		

		jumpEndEffect = 
		EffectMgr.GetInstance().FireEffect( 
		                              EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_JUMP_END,
		                              animator.gameObject,
		                              Vector3.zero
		                              );	
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Pairs with SetJumpCam(true) in JumpStartState and brings the field of view target back
		// to 25.
		cameraBasePos.SetJumpCam( false );
		
		if( jumpEndEffect != null )
		{
			jumpEndEffect.DeadSelf();
			jumpEndEffect = null;
		}
	}
}
