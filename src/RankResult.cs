/*
 * Fills one multiplayer result row. It builds a "1P" to "4P" tag from PlayerNum and picks the face
 * sprite and name by body ID (three named characters, or AI for anything else). It then sets the
 * rank tag sprite from the rank and shows the time, or a retire tag and placeholder time.
 */
using UnityEngine;

public class RankResult : MonoBehaviour
{
    [SerializeField]
    UISprite charFaceImg = null;
    [SerializeField]
    UILabel playerName = null;
    [SerializeField]
    UILabel recordTime = null;
    [SerializeField]
    UISprite rankTagImg = null;

    /// <summary>
    /// A playerNum outside the four players leaves strNum empty, which gives a name such as "STEVE
    /// " with a trailing space.
    /// </summary>
    public void SetMyResultUI( PlayerNum playerNum, int rank, string strTime ,int iBodyID )
    {
        string strNum = string.Empty;
        if ( playerNum == PlayerNum.Player_Num1 )
        {
            strNum = "1P";
        }
        else if ( playerNum == PlayerNum.Player_Num2 )
        {
            strNum = "2P";
        }
        else if ( playerNum == PlayerNum.Player_Num3 )
        {
            strNum = "3P";
        }
        else if ( playerNum == PlayerNum.Player_Num4 )
        {
            strNum = "4P";
        }

        if ( iBodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE )
        {
            charFaceImg.spriteName = "p icon_steve";
            playerName.text = "STEVE " + strNum;
        }
        else if ( iBodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO )
        {
            charFaceImg.spriteName = "p icon_devito";
            playerName.text = "DEVITO " + strNum;
        }
        else if ( iBodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE )
        {
            charFaceImg.spriteName = "p icon_marie";
            playerName.text = "MARIE " + strNum;
        }
        else
        {
            charFaceImg.spriteName = "p icon_ai";
            playerName.text = "AI " + strNum;
        }

        // Rank 2 gives "Mresult1_2rank". For a retired player this is overwritten just below.
        rankTagImg.spriteName = "Mresult1_" + rank.ToString() + "rank";

        if ( DownHillRider.Instance.IsRetirePlayer( playerNum ) )
        {
            recordTime.text = "--:--:--";
            rankTagImg.spriteName = "Mresult1_Retire";
        }
        else
        {
            recordTime.text = strTime;
        }
    }
}
