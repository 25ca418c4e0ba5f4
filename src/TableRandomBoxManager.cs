/*
 * Groups random box table rows by key, creating the list for a key on its first row, so rows with
 * the same key build up in load order.
 */
using System.Collections.Generic;
using UnityEngine.UI;

public class TableRandomBoxManager
{
    public Dictionary<int, List<TableRandomBoxInfo>> randomTable = new Dictionary<int, List<TableRandomBoxInfo>>();

    public TableRandomBoxManager()
    {

    }

    public void Add(int key, TableRandomBoxInfo tableInfo)
    {
        if (randomTable.ContainsKey(key))
        {
            randomTable[key].Add(tableInfo);
        }
        else
        {
            randomTable.Add(key, new List<TableRandomBoxInfo>());
            randomTable[key].Add(tableInfo);
        }


    }

    public List<TableRandomBoxInfo> Get_RandomBoxItems(int boxUID)
    {
        // A box ID that was never added throws KeyNotFoundException.
        return randomTable[boxUID]; ;
    }
}
