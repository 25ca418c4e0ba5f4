/*
 * Forwards one racer's result to the banner at the given index; the index must be inside the
 * assigned array.
 */
using UnityEngine;

public class ResultPanel : MonoBehaviour {

    [SerializeField]
    private MatchResultsBanner[] matchResultsBanners = null;

    public void Init_RiderResultData(int index, PlayerNum playerNum, int rank, string resultTime, int bodyID)
    {
        matchResultsBanners[index].Refresh_MatchResult(playerNum, rank, resultTime, bodyID);
    }
}
