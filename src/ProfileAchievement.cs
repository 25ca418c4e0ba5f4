/*
 * A popup of achievement rows. Opening it clears the character's achievement dirty flag and
 * refreshes every row with the same CharacterDB.
 */
using UnityEngine;

public class ProfileAchievement : MonoBehaviour {
    [Header ("업적 프리펩 리스트")]
    [SerializeField] AchievementPrefab[] achievementPrefabs;
    public void Refresh_Popup() {
        gameObject.SetActive (true);
        Refresh_AchievementPrefabs ();
    }
    void Refresh_AchievementPrefabs() {
        CharacterDB db = ItemDB.Get_CharacterDB();

        // The flag is cleared before the rows refresh.
        db.Set_AchievementDirty(false);
        for (int i = 0; i < achievementPrefabs.Length; i++)
            achievementPrefabs[i].Refresh_PrefabInfo (db);
    }
    public void Button_Close() {
        gameObject.SetActive (false);
    }
}
