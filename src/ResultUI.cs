/*
 * Runs the end-of-race result flow. Progress_ShowRaceResult picks the result panel for the game
 * mode, makes it the only visible panel and plays a win or lose sound. It then starts a coroutine
 * that waits four seconds before showing a random box, no-box or free-mode popup and updating
 * character statistics. Refresh_ShowPopupResult shows the rank popup panel through the same
 * Progress_ActivePanel switch. Box rewards go through Progress_RankResultRandomBox, whose return
 * value tells the box popup whether the box was actually obtained.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResultUI : MonoBehaviour
{
    [Header( "패널들" )]
    [SerializeField]
    private GameObject popUpResultPanel;


    /// <summary>
    /// Built on the first Progress_ActivePanel call from the popup panel and the three result
    /// panels; these four are the panels that switching shows and hides.
    /// </summary>
    private List<GameObject> activePanels;
    #region 변수들

    [Header( "결과 패널들" )]
    [SerializeField]
    private ResultPanel worldResultPanel;
    [SerializeField]
    private ResultPanel normalResultPanel;
    [SerializeField]
    private ResultPanel freeResultPanel;

    [Header( "월드 그랜드 마스터 첫승리 괄과 팝업" )]
    [SerializeField]
    private GameObject grandMasterResultUI;


    [SerializeField]
    [Header( "랜덤박스 획득 결과 팝업" )]
    private RandomBoxResultUI randomBoxResultUI;
    [SerializeField]
    private NoBoxResultUI noBoxResultUI;

    [Header( "팝업결과화면" )]
    [SerializeField]
    private UISprite popUpRank = null;

    #endregion

    /// <summary>
    /// World grand prix returns the world panel and free mode returns the free panel; any other
    /// mode, including PVE_4PLAYER, returns the normal panel.
    /// </summary>
    public ResultPanel Get_ResultPanel()
    {
        if (DownHillRider.Instance.Check_GameMode( RIDING_GAME_MODE.WORLD_GRAND_PRIX ))
        {
            return worldResultPanel;
        }
        else if(DownHillRider.Instance.Check_GameMode( RIDING_GAME_MODE.FREE_MODE ))
        {
            return freeResultPanel;
        }

        return normalResultPanel;
    }

    /// <summary>
    /// Activates this object first, then shows the matching panel and hides the other three.
    /// Passing a panel that isn't among the four hides all of them. All four panel references must
    /// be assigned before the first call builds the list.
    /// </summary>
    public void Progress_ActivePanel( GameObject panel )
    {
        gameObject.SetActive( true );

        if(activePanels == null )
        {
            activePanels = new List<GameObject>();
            activePanels.Add( popUpResultPanel );
            activePanels.Add( worldResultPanel.gameObject );
            activePanels.Add( normalResultPanel.gameObject );
            activePanels.Add(freeResultPanel.gameObject);
        }

        foreach( var activePanel in activePanels )
        {
            if( panel == activePanel)
            {
                activePanel.SetActive(true);
            }
            else
            {
                activePanel.SetActive(false);
            }
        }
    }

    private struct RewardString
    {
        public string rewardSprite;
        public string rewardAmount;

        private RewardString(string sprite, string amount)
        {
            rewardSprite = sprite;
            rewardAmount = amount;
        }
    }

    /// <summary>
    /// 보상지급, 랜덤박스를 지급할 경우 true, 아니라면 false.
    /// </summary>

    private bool Progress_RankResultRandomBox(ResultRank rank, int boxUID)
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            ItemDB.Set_TutorialVersion( 8 );
            return ItemDB.Process_ObtainRandomBox( boxUID );
        }

        switch (rank)
        {
            case ResultRank.Rank_1ST: return ItemDB.Process_ObtainRandomBox(boxUID);
            case ResultRank.Rank_2ST: return false;
            case ResultRank.Rank_3ST: return false;
            case ResultRank.Rank_4ST: return false;
            case ResultRank.Rank_Retire: return false;
        }

        return false;
    }

    /// <summary>
    /// 경기 끝나고 경기 결과 처리.
    /// </summary>
    public void Progress_ShowRaceResult(PlayerRaceData player)
    {
        // The win or lose sound is chosen by Player_Num1's rank, not by the player passed in.
        if (DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.PVE_4PLAYER))
        {
            Progress_ActivePanel(normalResultPanel.gameObject);

            #region 사운드 재생

            if (DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).Check_ResultRank( ResultRank.Rank_1ST ) )
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.singleWin);
            }
            else
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.singleLose);
            }

            #endregion

            StartCoroutine(Progress_PopupSwapToReward(player));
            return;
        }
        else if (DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX))
        {
            if (DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).Check_ResultRank(ResultRank.Rank_1ST))
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.singleWin);
            }
            else
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.singleLose);
            }

            Progress_ActivePanel(worldResultPanel.gameObject);

            StartCoroutine(Progress_PopupSwapToGrandPrixReward(player));
            return;
        }
        else if (DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.FREE_MODE))
        {
            // Free mode always plays the win sound with no rank check. A mode matching none of
            // these three branches shows nothing.
            Progress_ActivePanel(freeResultPanel.gameObject);
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.singleWin);

            StartCoroutine(Progress_PopupFreeModeResult());
        }
    }

    private IEnumerator Progress_PopupSwapToReward( PlayerRaceData player)
    {
        // The result panel stays on screen for four seconds before any reward popup replaces the
        // view.
        yield return new WaitForSeconds(4.0f);

        int chapterIndex = GameStruct.Instance.Get_ChapterIndex();

        int boxUID = (int)TableManager.Get_RandomBoxReward( chapterIndex );

        //  아직 튜토를 안깼다 == 튜토리얼.
        if (ItemDB.Check_TutorialFinished_All() == false )
        {
            // The tutorial forces a bronze box whatever the chapter's reward. Tutorial version 8
            // is also set inside Progress_RankResultRandomBox, so it is written twice.
            boxUID = (int)TYPE_KEY.ITEM_RANDOMBOX_BRONZE;
            bool randomBoxObtain = Progress_RankResultRandomBox( player.Get_ResultRank(), boxUID );

            randomBoxResultUI.Active_Panel( boxUID, randomBoxObtain );

            ItemDB.Set_TutorialVersion( 8 );
        }
        else
        {
            if(player.Get_ResultRank() == ResultRank.Rank_1ST)
            {
                bool randomBoxObtain = Progress_RankResultRandomBox(player.Get_ResultRank(), boxUID);

                randomBoxResultUI.Active_Panel(boxUID, randomBoxObtain);
            }
            else
            {
                // Outside the tutorial, any rank except first gets the no-box popup with that
                // rank.
                noBoxResultUI.Active_Panel( player.Get_ResultRank() );
            }         
        }

        // The race finish and the rank statistic are recorded on every path, after the popup has
        // been chosen.
        ItemDB.Get_CharacterDB().Progress_RaceFinish();
        ItemDB.Get_CharacterDB().Add_StatisticsValue(player.Get_ResultRank().Get_RaceResultStatisticsKey(), 1);
    }

    private IEnumerator Progress_PopupSwapToGrandPrixReward(PlayerRaceData player)
    {
        yield return new WaitForSeconds(4.0f);

        // Only first place gets a grand prix reward; every other rank gets the no-box popup, and
        // the rank statistic is recorded either way.
        if(player.Get_ResultRank() == ResultRank.Rank_1ST)
        {
            Progress_ObtainGrandPrixReward();
        }
        else
        {
            noBoxResultUI.Active_Panel( player.Get_ResultRank() );
        }

        ItemDB.Get_CharacterDB().Add_StatisticsValue( player.Get_ResultRank().Get_WGPResultStatisticsKey(), 1 );
    }

    /// <summary>
    /// On the first clear of a boss, the old time rider boss sends two mails and swaps the world
    /// panel for the grand master popup, while other bosses give their clear-reward box. A later
    /// clear gives the repeat-reward box. Set_BossClear runs last, after Check_BossClear has been
    /// read, so the branch taken reflects the state from before this win.
    /// </summary>
    private void Progress_ObtainGrandPrixReward()
    {
        int bossCharID = GlobalDataManager.GetInstance().iEnemyCharIdx;
        WorldGrandPrixBossData bossData = TableManager.GetInstance().GetWorldGrandPrixBossData(bossCharID);

        if (ItemDB.Get_CharacterDB().Check_BossClear(bossCharID) == false )
        {
            if (bossCharID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER)
            {
                ItemDB.Progress_ObtainMail(42010099, 60002367);
                ItemDB.Progress_ObtainMail(41010099, 60002367);

                worldResultPanel.gameObject.SetActive(false);
                grandMasterResultUI.SetActive(true);

                //  그랜드 마스터 초도 클리어시 팝업
            }
            else
            {
                RewardInfo rewardInfo = bossData.clearReward;

                int getBoxUID = rewardInfo.iRewardIdx;

                // Rank_1ST is passed so the helper attempts to obtain the box; the popup then
                // shows whether that succeeded.
                bool obtain = Progress_RankResultRandomBox(ResultRank.Rank_1ST, getBoxUID);

                randomBoxResultUI.Active_Panel( getBoxUID, obtain );
            }

            ItemDB.Get_CharacterDB().Add_StatisticsValue( E_STATISTICS_KEY.KEY_WGP_BOSS_CLEAR_COUNT, 1 );
        }
        else
        {
            RewardInfo rewardInfo = bossData.repeatReward;

            int getBoxUID = rewardInfo.iRewardIdx;

            bool obtain = Progress_RankResultRandomBox( ResultRank.Rank_1ST, getBoxUID );

            randomBoxResultUI.Active_Panel( getBoxUID, obtain );
        }

        ItemDB.Get_CharacterDB().Set_BossClear( bossData );
    }

    /// <summary>
    /// Free mode gets no reward; after the same four-second wait it only shows the free panel.
    /// </summary>
    private IEnumerator Progress_PopupFreeModeResult()
    {
        yield return new WaitForSeconds(4.0f);

        noBoxResultUI.Active_FreePanel();
    }

    /// <summary>
    /// Player_Num_None is ignored. Each rank maps to its popup sprite, and a rank matching none of
    /// them leaves the sprite name empty. Tutorial mode forces the first-place sprite whatever the
    /// rank.
    /// </summary>
    public void Refresh_ShowPopupResult( PlayerRaceData player )
    {
        if (player.Check_PlayerNum(PlayerNum.Player_Num_None))
        {
            return;
        }

        string rankFormat = string.Empty;

        if (player.Check_ResultRank(ResultRank.Rank_1ST))
        {
            rankFormat = "ui_multiplay_result_1st";
        }
        else if (player.Check_ResultRank(ResultRank.Rank_2ST))
        {
            rankFormat = "ui_multiplay_result_2nd";
        }
        else if (player.Check_ResultRank(ResultRank.Rank_3ST))
        {
            rankFormat = "ui_multiplay_result_3rd";
        }
        else if (player.Check_ResultRank(ResultRank.Rank_4ST))
        {
            rankFormat = "ui_multiplay_result_4th";
        }
        else if (player.Check_ResultRank(ResultRank.Rank_Retire))
        {
            rankFormat = "ui_multiplay_result_retire";
        }

        if (DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.TUTORIAL))
        {
             rankFormat = "ui_multiplay_result_1st";
        }

        if (ItemDB.Check_TutorialFinished_Race() == false)
        {
            popUpRank.gameObject.SetActive(false);
        }

        popUpRank.spriteName = rankFormat;

        // Switches to the popup panel, hiding all result panels, before the rank sprite is turned
        // on.
        Progress_ActivePanel(popUpResultPanel);

        popUpRank.gameObject.SetActive(true);
    }
}
