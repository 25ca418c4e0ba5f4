using UnityEngine;

public class StandByCamState : StateMachineBehaviour {


	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        PlayUIManager playUIManager = FindObjectOfType<PlayUIManager>();
        FlexibleCam flexibleCam = animator.GetComponent<FlexibleCam>();

        if (playUIManager == null || flexibleCam == null)
            return;

        if (flexibleCam.gameObject.transform.parent == null) //이미 초기화됐으면 return...
            return;

        // Only player 1's camera starts the tutorial or countdown, so a second camera leaving
        // standby does not trigger it again.
        if (flexibleCam.playerNum == PlayerNum.Player_Num1) {
            DownHillRider downHillRider = DownHillRider.Instance;

            // 튜토리얼 재생! 
            //check if it is tutorial
            if (ItemDB.Check_TutorialFinished_All() == false
                    && downHillRider.Get_GameMode() != RIDING_GAME_MODE.MULTY_GAME
                    && FindObjectOfType<TutorialMgrPlay>() != null) {
                FindObjectOfType<TutorialMgrPlay>().PlayTutorial( PLAYSCENE_TUTO.TUTO00 );
            }
            else {
                playUIManager.PlayTrafficEffect();
            }
        }
    }

}
