/*
 * Counts gym sessions per character stat and turns every fifth session into a permanent +1 stat
 * modifier. Both dictionaries are keyed by the int value of a CHAR_STAT and start with the same
 * six stats at zero. The getters report 0 for any other key.
 */
using System.Collections.Generic;
[System.Serializable]
public class GymManager
{
    Dictionary<int, int> statModifier = new Dictionary<int, int>();
    Dictionary<int, int> gymCount = new Dictionary<int, int>();

    public GymManager()
    {
        if (statModifier.Count <= 0)
        {
            statModifier.Add((int)CHAR_STAT.SPEED, 0);
            statModifier.Add((int)CHAR_STAT.ZEROTOHUNDRED, 0);
            statModifier.Add((int)CHAR_STAT.RUNSPEED, 0);
            statModifier.Add((int)CHAR_STAT.JUMP, 0);
            statModifier.Add((int)CHAR_STAT.TOTALPOWER, 0);
            statModifier.Add((int)CHAR_STAT.POWERCHARGE, 0);
        }

        if (gymCount.Count <= 0)
        {
            gymCount.Add((int)CHAR_STAT.SPEED, 0);
            gymCount.Add((int)CHAR_STAT.ZEROTOHUNDRED, 0);
            gymCount.Add((int)CHAR_STAT.RUNSPEED, 0);
            gymCount.Add((int)CHAR_STAT.JUMP, 0);
            gymCount.Add((int)CHAR_STAT.TOTALPOWER, 0);
            gymCount.Add((int)CHAR_STAT.POWERCHARGE, 0);
        }
    }

    public int Get_StatModifier(int gymKey)
    {
        if (statModifier.ContainsKey(gymKey))
        {
            return statModifier[gymKey];
        }
        return 0;
    }

    public int Get_GymCount(int gymKey)
    {
        if (gymCount.ContainsKey(gymKey))
        {
            return gymCount[gymKey];
        }
        return 0;
    }

    public bool Process_AddGymCount(int gymKey)
    {
        // An unknown key changes nothing and returns false.
        if (gymCount.ContainsKey(gymKey))
        {
            gymCount[gymKey]++;

            // For example, a count of 4 becomes 5, resets to 0, and the modifier goes from 2 to 3,
            // returning true; statModifier is indexed directly because both dictionaries hold the
            // same keys.
            if (gymCount[gymKey] >= 5)
            {
                gymCount[gymKey] = 0;
                statModifier[gymKey]++;

                // The stat-up label is shown only when a home scene with a task button is present.
                if(HomeScene.Instance != null &&
                    HomeScene.Instance.Get_CurrentTaskButton().myBt != null)
                {
                    HomeScene.Instance.Get_CurrentTaskButton().myBt.Progress_GymStatupLabel();
                }
                return true;
            }
        }
        return false;
    }
}
