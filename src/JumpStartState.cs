/*
 * Starts a jump. It switches the player's camera anchor to its jump view, starts this player's
 * skill manager and spawns two take-off effects, which are removed when the state exits.
 * Multiplayer games use the per-player skill manager from the race data, and other modes use the
 * one on the character database.
 */
using UnityEngine;

public class JumpStartState : StateMachineBehaviour 
{
	private	RiderControll	riderSteve;
	
	private	Rigidbody		riderRigidbody;	
	
	private	CamBasePos	cameraBasePos = null;
	
	private	EffectObj		jumpEffect1 = null;

	private	EffectObj		jumpEffect2 = null;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{		
		riderSteve = animator.GetComponent<RiderControll>();
		riderRigidbody = riderSteve.Get_Rigidbody;
		
		cameraBasePos = 
			CameraMgr.Instance.GetCamBasePos( riderSteve.Get_PlayerNum );
		
		DownHillRider	downHillRider = DownHillRider.Instance;

		if( riderSteve == null )
		{
			return;
		}

		// A missing rigidbody or race manager ends entry before the camera, the skill or the
		// effects are changed.
		if( riderRigidbody == null )
		{		
			return;
		}

		if( downHillRider == null )
		{
			return;	
		}

		// Widens the field of view target to 45. JumpEndState's exit sets it back.
		cameraBasePos.SetJumpCam( true );
	

		if( downHillRider.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME )
		{
			PlayerRaceData	playerData =
				downHillRider.GetPlayerData( riderSteve.Get_PlayerNum );

			// The player number selects which player's skill starts.
			playerData.skillManager.SkillStart( riderSteve.Get_PlayerNum );
		}
		else
		{
			ItemDB.Get_CharacterDB().skillManager.SkillStart();
		}

		jumpEffect1 =
			EffectMgr.GetInstance().FireEffect( 
			                              EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_JUMP_START_FLATLAND_01,
			                              animator.gameObject,
			                              Vector3.zero
			                              );	
		
		jumpEffect2 =
				EffectMgr.GetInstance().FireEffect( 
				                              EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_JUMP_START_FLATLAND_02,
				                              animator.gameObject,
				                              Vector3.zero
				                              );
	}		
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if( jumpEffect1 != null )
		{
			jumpEffect1.DeadSelf();
			jumpEffect1 = null;
		}
	
		if( jumpEffect2 != null )
		{
			jumpEffect2.DeadSelf();
			jumpEffect2 = null;
		}
	}

}
