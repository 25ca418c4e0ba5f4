/*
 * Rewards a completed skill. It looks up the skill's buy-point data, counts one success in the
 * statistics, adds that skill's first power value to the boost gauge, clears the rider's current
 * skill and plays a success voice for the character.
 */
using UnityEngine;

public class SkillSuccess : StateMachineBehaviour {
	
	private RiderControll riderSteve;
	private SoundMgr soundMgr;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		riderSteve = animator.GetComponent<RiderControll>();

		// Must run before the current skill info is cleared below, because the lookup uses its
		// item ID.
		SkillBuyPointData	data = TableManager.GetInstance().GetSkillBuyPointData( 
			riderSteve.curSkillDataInfo.iItemID );

		ItemDB.Get_CharacterDB().Add_StatisticsValue( 
			E_STATISTICS_KEY.KEY_SKILL_SUCCES, 1 );

		riderSteve.Progress_SuccessSkillGetBoostGage( data.iGetSkillPower1St );

		// Resets the skill, item IDs and trigger name so that no skill is current.
		riderSteve.skill = SteveSkill.SKILL_NONE;
		riderSteve.curSkillDataInfo.iItemID = 0;
		riderSteve.curSkillDataInfo.iItemUID = 0;
		riderSteve.curSkillDataInfo.strAniTriggerName = string.Empty;
		
		// In multiplayer the voice follows this rider's character ID, and otherwise the globally
		// selected character. A character other than these three plays no voice.
		if( DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME )
		{
			if( riderSteve.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE )
			{
				SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillSuccessSteve );
			}
			else if( riderSteve.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO )
			{
				SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillSuccessDevito );
			}
			else if( riderSteve.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE )
			{
				SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillSuccessMarie );
			}
		}
		else
		{
			if( GlobalDataManager.GetInstance().Check_Character( KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE ) )
			{
				SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillSuccessSteve );
			}
			
			else if( GlobalDataManager.GetInstance().Check_Character( KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO ) )
			{
				SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillSuccessDevito );
			}
			
			else if( GlobalDataManager.GetInstance().Check_Character( KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE ) )
			{
				SoundMgr.Instance.PlayOneShot( SoundMgr.Instance.skillSuccessMarie );
			}
		}
	}
	
}
