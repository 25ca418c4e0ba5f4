using UnityEngine;

/// <summary>
/// Player card of the race-ready popup: portrait, name and level of the character being played.
/// </summary>
public class RaceReadyPlayerInfo : MonoBehaviour
{
    [SerializeField] private UISprite portrait;
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel levelLabel;

    public void Refresh_PlayerInfo()
    {
        CharacterDB db = ItemDB.Get_CharacterDB();
        portrait.spriteName = GlobalDataManager.Get_PortraitString(db.bodyID);
        nameLabel.text = GlobalDataManager.Get_CharacterEnName(db.bodyID);
        levelLabel.text = "Lv." + db.Get_LevelString();
    }
}
