/*
 * Shows a rank number with an English ordinal suffix. Ranks 1 to 4 get st, nd, rd and th, and any
 * other value shows the bare number with an empty suffix; for example, 5 shows "5".
 */
using UnityEngine;


public class RaceRank : MonoBehaviour
{
    [SerializeField]
    private UILabel playerRank = null;
    [SerializeField]
    private UILabel rankSuffix = null;

    public void Refresh_RankInfo( int rank )
    {
        playerRank.text = rank.ToString();
        rankSuffix.text = Get_SuffixString(rank);
    }

    private string Get_SuffixString(int rank)
    {
        switch(rank)
        {
            case 1: return "st";
            case 2: return "nd";
            case 3: return "rd";
            case 4: return "th";
        }

        return string.Empty;
    }
}
