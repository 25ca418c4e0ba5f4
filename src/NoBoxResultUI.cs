/*
 * Shows the popup used when no random box is handed out after a race. Active_Panel picks a win,
 * lose or world-lose panel from the rank and game mode, and Active_FreePanel covers free mode.
 * Each Init method switches on its own panel and switches off only the panels it names, so any
 * others keep their earlier state. Win panels take their label text from a localization key chosen
 * per rank.
 */
using UnityEngine;

/// <summary>
/// 랜덤박스 획득이 불가능한 경우 팝업.
/// </summary>
public class NoBoxResultUI : MonoBehaviour
{
    [SerializeField]
    private GameObject losePanel;
    [SerializeField]
    private GameObject worldLosePanel;
    [SerializeField]
    private GameObject winPanel;
    [SerializeField]
    private GameObject freePanel;

    [SerializeField]
    private UILabel winLabel;


    /// <summary>
    /// Turns on this object and the free panel only; the win and lose panels are left as they were.
    /// </summary>
    public void Active_FreePanel()
    {
        gameObject.SetActive( true );
        freePanel.SetActive( true );
    }

    /// <summary>
    /// In world grand prix only first place counts as a win and any other rank gets the world lose
    /// panel. Otherwise ranks 1st to 3rd win and 4th, retire or any other value lose.
    /// </summary>
    public void Active_Panel(ResultRank resultRank)
    {
        gameObject.SetActive( true );

        if (DownHillRider.Instance.Check_GameMode( RIDING_GAME_MODE.WORLD_GRAND_PRIX))
        {
            switch (resultRank)
            {
                case ResultRank.Rank_1ST:
                {
                    Init_WinPanel( resultRank );
                    break;
                }
                default:
                {
                    Init_WorldLosePanel();
                    break;
                }
            }

            return;
        }

        switch (resultRank)
        {
            case ResultRank.Rank_1ST:
            case ResultRank.Rank_2ST:
            case ResultRank.Rank_3ST:
            {
                Init_WinPanel(resultRank);
                break;
            }
            case ResultRank.Rank_4ST:
            case ResultRank.Rank_Retire:
            default:
            {
                Init_LosePanel();
                break;
            }
        }
    }

    /// <summary>
    /// Hides the lose panel and sets the win text by key; the world lose panel is not touched here.
    /// </summary>
    private void Init_WinPanel(ResultRank resultRank)
    {
        losePanel.SetActive(false);

        winPanel.SetActive(true);
        winLabel.TextKey = Get_RankKey(resultRank);
    }

    /// <summary>
    /// Maps a rank to its ordinal text, gives "LOSE" for retire and returns an empty string for any
    /// other value.
    /// </summary>
    private string Get_Rank(ResultRank resultRank)
    {
        switch (resultRank)
        {
            case ResultRank.Rank_1ST: return "1st";
            case ResultRank.Rank_2ST: return "2nd";
            case ResultRank.Rank_3ST: return "3rd";
            case ResultRank.Rank_4ST: return "4th";
            case ResultRank.Rank_Retire: return "LOSE";
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the localization key for each rank; an unlisted rank returns 0.
    /// </summary>
    private int Get_RankKey(ResultRank resultRank)
    {
        switch (resultRank)
        {
            case ResultRank.Rank_1ST: return 60002271;
            case ResultRank.Rank_2ST: return 60002272;
            case ResultRank.Rank_3ST: return 60002273;
            case ResultRank.Rank_4ST: return 60002274;
            case ResultRank.Rank_Retire: return 60002276;
        }

        return 0;
    }

    /// <summary>
    /// Hides both the normal lose and win panels so that only the world lose panel shows.
    /// </summary>
    private void Init_WorldLosePanel()
    {
        losePanel.SetActive(false);
        winPanel.SetActive(false);
        worldLosePanel.SetActive(true);
    }

    private void Init_LosePanel()
    {
        losePanel.SetActive(true);
        winPanel.SetActive(false);
    }
}
