using UnityEngine;

/// <summary>
/// Grand Prix page of the race-ready popup: the boss line-up and the start of a boss race.
/// </summary>
public class PopupWorldGrandPrix : MonoBehaviour
{
    [SerializeField] private WorldGrandPrixBossManager bossManager;

    public void Refresh_ShowWorldGrandPrixPopup()
    {
        gameObject.SetActive(true);
        bossManager.Init_Bosses();
    }

    /// <summary>
    /// Start button: needs a selected boss the player may challenge (level cap; the old-time rider
    /// also needs the swollen old-time rider cleared) and the challenge cost, which is spent (AP starts
    /// its recharge time, as a task's AP does) and saved. Then the boss is recorded and the home scene
    /// leaves for the versus scene.
    /// </summary>
    public void Progress_Start()
    {
        BossCharacterAssembly boss = bossManager.Get_SelectBoss();
        if (boss == null || !boss.Check_ChanllengeEnoughLv())
        {
            return;
        }
        WorldGrandPrixBossData bossData = boss.Get_WorldBossData();
        if (bossData.iBossID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER
            && !ItemDB.Get_CharacterDB().Check_BossIsClear((int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_SWOLLEN_OLD_TIME_RIDER))
        {
            return;
        }
        if (bossData.iChallengeCostVal > 0)
        {
            if (!ItemDB.Process_SpendMoneyType(bossData.iChallengeCost, bossData.iChallengeCostVal))
            {
                return;
            }
            if (bossData.iChallengeCost == (int)TYPE_KEY.RESOURCE_ACTION_POINT)
            {
                HomeScene.Instance.UseActionPoint();
            }
            ItemDB.Progress_Save();
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        GlobalDataManager.GetInstance().iEnemyCharIdx = bossData.iBossID;
        HomeScene.Instance.Progress_StartWorldGrandPrixVS();
        // Set after the scene choice, so only the minimap name is set; the map comes from the boss.
        HomeScene.Instance.SetNexRaceMap = bossData.Get_MapName();
    }

    public void Button_Close()
    {
        HomeScene.Instance.ScreenLock = false;
        gameObject.SetActive(false);
    }
}
