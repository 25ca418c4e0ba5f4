/*
 * Keeps one StatisticsData per table statistics key and registers each one as a receiver in a
 * StatisticsObserver, which also accepts outside receivers. Init_StatisticsContainer fills in any
 * table key missing from a new or loaded save. Values are not written here directly; Add_Value
 * hands them to the observer.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

[System.Serializable]
public class StatisticsContainer
{
    /// <summary>
    /// OptionalField lets saves that lack these fields still deserialize; they are then null until
    /// Init_StatisticsContainer makes them.
    /// </summary>
    [OptionalField]
    Dictionary<E_STATISTICS_KEY, StatisticsData> statisticsList = new Dictionary<E_STATISTICS_KEY, StatisticsData>();

    [OptionalField]
    StatisticsObserver statisticsObserver = new StatisticsObserver();

    public StatisticsContainer()
    {

    }

    public void Init_StatisticsContainer()
    {
        Dictionary<int, StatisticsKey> keyData = TableManager.GetInstance().dicStatistics;
        statisticsList = statisticsList ?? new Dictionary<E_STATISTICS_KEY, StatisticsData>();
        statisticsObserver = statisticsObserver ?? new StatisticsObserver();

        foreach (KeyValuePair<int, StatisticsKey> key in keyData)
        {
            // Existing entries keep their saved values; only keys new to the table get a fresh
            // StatisticsData.
            if (statisticsList.ContainsKey((E_STATISTICS_KEY)key.Key) == false)
            {
                Add_Data((E_STATISTICS_KEY)key.Key, new StatisticsData());
            }
        }
    }

    void Add_Data(E_STATISTICS_KEY key, StatisticsData data)
    {
        if (statisticsList.ContainsKey(key) == false)
        {
            statisticsList.Add(key, data);
            // The entry is registered in the observer under its own key, alongside any other
            // receivers for that key.
            statisticsObserver.Add_Reciver(key, data);
        }
    }

    public void Add_Reciver(E_STATISTICS_KEY key, IReciver data)
    {
        statisticsObserver.Add_Reciver(key, data);
    }

    public void Remove_Reciver(E_STATISTICS_KEY key, IReciver reciver)
    {
        statisticsObserver.Remove_Reciver(key, reciver);
    }

    public int Get_Value(E_STATISTICS_KEY key)
    {
        if (statisticsList.ContainsKey(key))
        {
            // The stored float is truncated, so 2.7 reads as 2; a key that is not present reads 0.
            return (int)statisticsList[key].value;
        }

        return 0;
    }

    public void Add_Value(E_STATISTICS_KEY key, int value)
    {
        this.Add_Value(key, (float)value);
    }

    public void Add_Value(E_STATISTICS_KEY key, float value)
    {
        statisticsObserver.Add_Value(key, value);
    }
}
