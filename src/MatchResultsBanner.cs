/*
 * Fills one result banner row for a racer. It picks where the name comes from by character type
 * and game mode, shows the finish time or a retire placeholder, and turns the rank into star
 * sprites. Refresh_MatchResult is the entry point. For the three playable characters it first
 * recolors the labels and banner, and it sets isRetier before calling Refresh_Stars, which reads
 * that field. Refresh_Victory swaps the race objects for the world grand prix victory objects
 * instead.
 */
using UnityEngine;

//  탭 한개의 UI.
public class MatchResultsBanner : MonoBehaviour
{
    [Header("레이스 랭크")]
    [SerializeField]
    private UILabel rankLabel = null;
    [SerializeField]
    private UILabel rankSuffix = null;

    [Header("플레이어 이름 랭크")]
    [SerializeField]
    private UILabel playerName = null;

    [Header("레이스 시간 기록")]
    [SerializeField]
    private UILabel matchRecord = null;

    [Header("레이스 타입 오브젝트")]
    [SerializeField]
    private GameObject raceObj = null;
    [SerializeField]
    private GameObject worldGrandObj = null;

    [Header("레이스 타입 결과 오브젝트")]
    [SerializeField]
    private UISprite[] raceStarts = null;
    [SerializeField]
    private GameObject[] worldGrandVictory = null;

    [Header("배너 스프라이트")]
    [SerializeField]
    private UISprite banner;

    /// <summary>
    /// Retire flag for the current refresh. It is rewritten on every Refresh_MatchResult call and
    /// read by Refresh_Stars to empty every star.
    /// </summary>
    private bool isRetier = false;
    /// <summary>
    /// Label effect color and banner tint applied only by Refresh_PlayerShadow, so only the
    /// playable characters' rows get this highlight.
    /// </summary>
    private Color playerLabelShadow = new Color(153.0f / 255.0f, 190.0f / 255.0f, 0.0f, 1.0f);
    private Color playerBanerColor = new Color(204.0f / 255.0f, 1.0f, 0.0f, 1.0f);

    /// <summary>
    /// typeID is cast to TYPE_KEY to choose the name source, and rank is cast to ResultRank for the
    /// stars. For any type other than the three characters, the name is set only in world grand
    /// prix (boss name key) or PVE_4PLAYER (AI table name). In other modes the name label keeps
    /// whatever it showed before.
    /// </summary>
    public void Refresh_MatchResult(PlayerNum playerNum, int rank, string resultTime, int typeID)
    {
        switch((TYPE_KEY)typeID)
        {
            case TYPE_KEY.CHARACTER_STEVE:
            case TYPE_KEY.CHARACTER_DEVITO:
            case TYPE_KEY.CHARACTER_MARIE:
            {
                Refresh_PlayerShadow();

                playerName.TextKey = GlobalDataManager.Get_CharacterNameKey();

                break;
            }
            default:
            {
                if( DownHillRider.Instance.Check_GameMode( RIDING_GAME_MODE.WORLD_GRAND_PRIX) )
                {
                    playerName.TextKey = GlobalDataManager.Get_BossNameKey();
                }
                else if( DownHillRider.Instance.Check_GameMode( RIDING_GAME_MODE.PVE_4PLAYER ))
                {
                    // The AI name is set as plain text rather than a localization key, so the
                    // table's font is assigned with it.
                    playerName.text = TableManager.GetInstance().GetAIData(typeID).aiName;
                    playerName.trueTypeFont = TableManager.GetInstance().Get_FontData();
                }

                break;
            }
        }

        // This must be set before Refresh_Stars, which reads it to empty all the stars.
        isRetier = DownHillRider.Instance.IsRetirePlayer( playerNum );

        // A retired racer shows "--:--:--" whatever resultTime holds.
        matchRecord.text = isRetier == true ? "--:--:--" : resultTime;

        Refresh_Stars((ResultRank)rank);
    }

    private void Refresh_PlayerShadow()
    {
        rankLabel.color = Color.black;
        rankLabel.effectColor = playerLabelShadow;

        rankSuffix.color = Color.black;
        rankSuffix.effectColor = playerLabelShadow;

        playerName.color = Color.black;
        playerName.effectColor = playerLabelShadow;

        matchRecord.color = Color.black;
        matchRecord.effectColor = playerLabelShadow;

        banner.color = playerBanerColor;
    }

    /// <summary>
    /// Shows the world grand prix object in place of the race object. First place turns on victory
    /// element 0 and every other rank turns on element 1; neither element is switched off here.
    /// </summary>
    private void Refresh_Victory(ResultRank rank)
    {
        raceObj.SetActive( false );
        worldGrandObj.SetActive( true );

        switch(rank)
        {
            case ResultRank.Rank_1ST:
            {
                worldGrandVictory[0].SetActive( true );
                break;
            }
            default:
            {
                worldGrandVictory[1].SetActive( true );
                break;
            }
        }
    }
    
    /// <summary>
    /// Star count is 3 minus (rank value minus 1). If the rank's integer value is 1 this gives 3
    /// stars, value 3 gives 1, and value 4 or higher gives zero or less, which leaves every star
    /// empty.
    /// </summary>
    private void Refresh_Stars(ResultRank rank)
    {
        raceObj.SetActive( true);
        worldGrandObj.SetActive( false );

        //  3성 기준으로 테이블상 플레이어 #수치하고 계산.
        int starCount = 3 - ((int)rank - 1);

        // Retirement empties all stars before any mode or rank check.
        if(isRetier)
        {
            Progress_AllStarDisable();
            return;
        }

        // In world grand prix only first place keeps its stars; every other rank gets all empty
        // stars.
        if( DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX))
        {
            if(rank != ResultRank.Rank_1ST)
            {
                Progress_AllStarDisable();
                return;
            }
        }

        // Indices below starCount get the filled sprite and the rest get Star_2. For example,
        // starCount 2 with three sprites fills the first two and empties the third.
        for(int i = 0; i < raceStarts.Length; i++)
        {
            if(i < starCount)    
            {
                raceStarts[i].spriteName = "Icon_Racing_Star_1";
            }
            else
            {
                raceStarts[i].spriteName = "Icon_Racing_Star_2";
            }
        }
    }

    /// <summary>
    /// Uses the same Star_2 sprite that Refresh_Stars uses for unearned stars, so "disabled" here
    /// means shown empty, not hidden.
    /// </summary>
    private void Progress_AllStarDisable()
    {
        for ( int i = 0; i < raceStarts.Length; i++)
        {
            raceStarts[i].spriteName = "Icon_Racing_Star_2";
        }
    }
}
