using UnityEngine;

/// <summary>
/// The Grand Prix boss line-up: builds one BossCharacterAssembly per boss and keeps which one is
/// selected, whose name and challenge cost it shows. Boss i is ID 29000028 - i, so the line-up runs
/// from league 0 to the final boss.
/// </summary>
public class WorldGrandPrixBossManager : MonoBehaviour
{
    [SerializeField] private BossCharacterAssembly[] bosses;
    [SerializeField] private UILabel bossNameLabel;
    [SerializeField] private UILabel costLabel;

    private int selectIndex = -1;
    private bool initialized;

    /// <summary>
    /// Builds the bosses once, then refreshes their cleared and level-cap state.
    /// </summary>
    public void Init_Bosses()
    {
        for (int i = 0; i < bosses.Length; i++)
        {
            if (!initialized)
            {
                bosses[i].Init_BossData(29000028 - i, i, this);
            }
            bosses[i].Refresh_Data();
        }
        initialized = true;
    }

    /// <summary>
    /// True for a boss of this line-up.
    /// </summary>
    public bool Check_BossInposition(Transform boss)
    {
        for (int i = 0; i < bosses.Length; i++)
        {
            if (bosses[i].transform == boss)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Selects boss index and shows its name and cost; the previous selection stops its focus
    /// animation.
    /// </summary>
    public void Progress_BossClick(int index)
    {
        if (selectIndex >= 0 && selectIndex != index)
        {
            bosses[selectIndex].Progress_Animator(false);
        }
        selectIndex = index;
        bossNameLabel.TextKey = GlobalDataManager.Get_BossNameKey(bosses[index].Get_WorldBossData().iBossID);
        costLabel.text = bosses[index].Get_ChanllengeCost().ToString();
    }

    /// <summary>
    /// The selected boss, or null before any is tapped.
    /// </summary>
    public BossCharacterAssembly Get_SelectBoss()
    {
        return selectIndex < 0 ? null : bosses[selectIndex];
    }
}
