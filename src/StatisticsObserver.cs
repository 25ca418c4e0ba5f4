/*
 * Statistics hub. Receivers register per statistics key, and Add_Value sends a value to each
 * receiver of that key and then repeats with the table's upper key until that key is NONE, so one
 * event also adds to every parent total. StatisticsData is a receiver that sums what it is sent,
 * and the int overloads only cast to the enum.
 */
using System.Collections.Generic;
using UnityEngine;

// 통계 시스템

[System.Serializable]
// 통계 Observer, 입력 Resiver별로 살피는 값을 다르게 표시
public class StatisticsObserver
{
    /// <summary>
    /// Receivers per key; a key's list is created on its first registration and stays even after it
    /// is emptied.
    /// </summary>
    private Dictionary<E_STATISTICS_KEY, List<IReciver>> observer = new Dictionary<E_STATISTICS_KEY, List<IReciver>>();
    
    public void Add_Reciver(int key, IReciver reciver)
    {
        Add_Reciver((E_STATISTICS_KEY)key, reciver);
    }
    public void Add_Reciver(E_STATISTICS_KEY key, IReciver reciver)
    {
        if(key == E_STATISTICS_KEY.NONE)
        {
            return;
        }

        if (!observer.ContainsKey(key))
        {
            observer.Add(key, new List<IReciver>());
        }

        // A receiver is registered at most once per key, so one Add_Value never reaches it twice
        // for that key.
        if (!observer[key].Contains(reciver))
        {
            observer[key].Add(reciver);
        }
    }

    public void Remove_Reciver(int key, IReciver reciver)
    {
        Remove_Reciver((E_STATISTICS_KEY)key, reciver);
    }
    public void Remove_Reciver(E_STATISTICS_KEY key, IReciver reciver)
    {
        if (key == E_STATISTICS_KEY.NONE)
        {
            return;
        }
        if (observer.ContainsKey(key))
        {
            observer[key].Remove(reciver);
        }
    }

    public void Add_Value(int key, float value)
    {
        Add_Value((E_STATISTICS_KEY)key, value);
    }
    public void Add_Value(E_STATISTICS_KEY key, float value)
    {
        if (key == E_STATISTICS_KEY.NONE)
        {
            return;
        }

        // 최상단 키를 확인하기 전
        // 기록된 키가 아닐 경우 바로 끊어버림.
        if (!observer.ContainsKey(key))
        {
            // A key with no registration stops here, so its upper keys are not updated either,
            // even if they have receivers.
            return;
        }
        
        // 현재 넣으려는 Key 상단에 쌓아야 할 값 표시
        int upper = TableManager.GetInstance().Get_UpperKey((int)key);

        // 현재 맴버들에게 전송
        for (int i = 0; i < observer[key].Count; i++)
        {
            observer[key][i].Set_ValueChange(value);
        }

        // 최상위키가 아닌경우에는 상단 값을 호출
        if (upper != (int)E_STATISTICS_KEY.NONE)
        {
            // Example: if A's upper key is B and B's is NONE, then Add_Value(A, 3) adds 3 to A's
            // receivers and then to B's.
            Add_Value(upper, value);
        }
    }
}

/// <summary>
/// Receiver that accumulates: value starts at 0, and each Set_ValueChange adds its argument.
/// </summary>
[System.Serializable]
// 통계 데이터
public class StatisticsData : IReciver
{
    // 값
    public float value;

    public StatisticsData()
    {
        value = 0.0f;
    }
    
    public void Set_ValueChange(float tValue)
    {
        value += tValue;
    }
}
