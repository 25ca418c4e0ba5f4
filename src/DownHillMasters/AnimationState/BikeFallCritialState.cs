/*
 * Drives the crash-stun animator state of a rider. On entry it attaches a stun effect to the
 * rider's head bone and plays the stun sound and a character crash sound. During the state it asks
 * the rider once to check for carrying the bike near the clip's end, and on exit it removes the
 * effect. Fields are reset on each entry because the behaviour instance outlives one visit to the
 * state.
 */
using UnityEngine;

namespace DownHillMasters.AnimationState
{    
	public class BikeFallCritialState : StateMachineBehaviour
	{    
		private RiderControll riderSteve;
		private EffectObj stunEffect = null;   
		/// <summary>
		/// Makes Check_CarryBike fire only once per visit.
		/// </summary>
		private bool carryBikeChecked = false;
		private float stateTime = 0.0f;   

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			riderSteve = animator.GetComponent<RiderControll>();
			carryBikeChecked = false;   
			stateTime = 0.0f;    
			StartStunEffect();   
		}     

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			Check_CarryBike(stateInfo);
		}     

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if( stunEffect != null )
			{
				stunEffect.DeadSelf();
				stunEffect = null;
			}
		}     
		
		private void Check_CarryBike( AnimatorStateInfo stateInfo )
		{
			stateTime += Time.deltaTime;
			
			// Fires once less than 0.1 s of the state's length remains. For a 1.5 s state, it
			// fires on the first update after 1.4 s have passed.
			if ( carryBikeChecked == false && stateTime > stateInfo.length - 0.1f )
			{
				carryBikeChecked = true;
				
				riderSteve.Check_CarryBike();
			}
		}
		
		private void StartStunEffect()
		{
			stunEffect =
				EffectMgr.GetInstance().FireEffect(
				                       EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_STUN,
				                       riderSteve.boneHead,
				                       Vector3.zero
				                       );	
					
			SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.stunSound );
			// In multiplayer the crash voice follows this rider's own character ID. Otherwise it
			// follows the globally selected character.
			if( DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME )
			{
				if( riderSteve.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE )
				{
					SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bilkeCrashSteve );
				}
				else if( riderSteve.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO )
				{
					SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bikeCrashDevito );
				}
				else if( riderSteve.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE )
				{
					SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bikeCrashMarie );
				}
			}
			else
			{
				if( GlobalDataManager.GetInstance().Check_Character( KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE ) )
				{
					SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bilkeCrashSteve );
				}
				
				else if( GlobalDataManager.GetInstance().Check_Character( KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO ) )
				{
					SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bikeCrashDevito );
				}
				
				else if( GlobalDataManager.GetInstance().Check_Character( KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE ) )
				{
					SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.bikeCrashMarie );
				}
			}
		}
	}
}
