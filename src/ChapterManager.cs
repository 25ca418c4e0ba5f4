using System;
using System.Collections.Generic;

/// <summary>
/// Stage results of one character: the best star count per chapter and stage. Saved with the
/// CharacterDB.
/// </summary>
[Serializable]
public class ChapterManager
{
    private Dictionary<int, int> stageStars = new Dictionary<int, int>();

    /// <summary>
    /// Records a finished stage. Only a better star count replaces the stored one.
    /// </summary>
    public void Set_StageClear(int chapterIndex, int stageIndex, int stars)
    {
        int key = chapterIndex * 100 + stageIndex;
        int old;
        if (stageStars.TryGetValue(key, out old) == false || old < stars)
        {
            stageStars[key] = stars;
        }
    }

    /// <summary>
    /// The best star count of a stage; 0 if it was never finished.
    /// </summary>
    public int Get_StageStar(int chapterIndex, int stageIndex)
    {
        int stars;
        return stageStars.TryGetValue(chapterIndex * 100 + stageIndex, out stars) ? stars : 0;
    }

    /// <summary>
    /// The first stage is always open; any other opens once the stage before it (the last stage
    /// of the previous chapter for a chapter's first) has earned a star, i.e. a finish in the top
    /// three.
    /// </summary>
    public bool Check_StageOpen(int chapterIndex, int stageIndex)
    {
        if (chapterIndex == 0 && stageIndex == 0)
        {
            return true;
        }
        return stageIndex > 0 ? Get_StageStar(chapterIndex, stageIndex - 1) > 0 : Get_StageStar(chapterIndex - 1, 4) > 0;
    }
}
