/*
 * Picks the minimap sprite whose key matches the map name held by GlobalDataManager and puts it on
 * this object's SpriteRenderer at start.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MinimapData
{
    public string key;
    public Sprite minimapSprite;
}

public class MinimapDataController : MonoBehaviour
{
    [SerializeField] public List<MinimapData> minimapDatas = new List<MinimapData>();
    private void Start()
    {
        GetComponent<SpriteRenderer>().sprite = GetMinimapSprite();
    }

    Sprite GetMinimapSprite()
    {
        string minimapName = GlobalDataManager.GetInstance().miniMapName;

        foreach(MinimapData data in minimapDatas)
        {
            if (data.key == minimapName)
                return data.minimapSprite;
        }

        // When no key matches, the first entry is used, so the list must hold at least one item or
        // the index throws.
        return minimapDatas[0].minimapSprite;
    }
}
