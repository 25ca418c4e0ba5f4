using System;
using System.Collections.Generic;

/// <summary>
/// Best race time of one character per chapter, in milliseconds. Saved with the CharacterDB.
/// </summary>
[Serializable]
public class ChapterDataContainer
{
    private Dictionary<int, long> bestTimes = new Dictionary<int, long>();

    /// <summary>
    /// Keeps the time if it is the first or a faster one for that chapter.
    /// </summary>
    public void Set_ChapterBestTime(int chapterIndex, long time)
    {
        long old;
        if (bestTimes.TryGetValue(chapterIndex, out old) == false || time < old)
        {
            bestTimes[chapterIndex] = time;
        }
    }
}
