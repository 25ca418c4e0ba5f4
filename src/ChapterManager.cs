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
}
