/*
 * Finish-line trigger that sends each entering collider to a goal handler chosen by its tag.
 * Colliders with any other tag are ignored.
 */
using UnityEngine;

public class GoalIn : MonoBehaviour
{
    private void OnTriggerEnter(Collider colliderObj)
    {
        if (colliderObj.tag == "RiderGoalInCollider")
        {
            // In slalom and tutorial modes the result always goes to player 1, whichever rider
            // collider crossed.
            if (DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.SLARUM_MODE_GAME))
            {
                PlayerRaceData data = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);
                data.Set_Winner(true);
            }
            else if(DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.TUTORIAL))
            {
                PlayerRaceData data = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);
                data.Progress_RaceEnd();
                data.Set_Winner(true);
            }
            else
            {
                // The goal collider sits on a child object, so the rider component is taken from
                // its parent; runner colliders are handled the same way below.
                colliderObj.transform.parent.GetComponent<RiderControll>().Progress_GoalIn();
            }
        }
        else if (colliderObj.tag == "RunnerGoalInCollider")
        {
            colliderObj.transform.parent.GetComponent<RunnerControll>().Progress_GoalIn();
        }
        else if (colliderObj.tag == "AI")
        {
            // AI colliders carry the opponent component on their own object, not on a parent.
            colliderObj.gameObject.GetComponent<RGSK.OpponentControl>().Progress_GoalIn();
        }
    }
}
