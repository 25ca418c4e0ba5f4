using UnityEngine;

/// <summary>
/// One enchant material in the inventory: its sprite and how many the character owns.
/// </summary>
public class MaterialItem : MonoBehaviour
{
    [SerializeField] private UISprite materialSprite;
    [SerializeField] private UILabel countLabel;

    /// <summary>
    /// itemKey is an ITEM_MATERIAL value (the material's item ID); the count shows as "X3".
    /// </summary>
    public void Set_MaterialItem(int itemKey)
    {
        materialSprite.spriteName = TableManager.Get_MaterialSpriteName((ITEM_MATERIAL)itemKey);
        countLabel.text = string.Format("X{0}", ItemDB.Get_CharacterDB().Get_MaterialCount(itemKey));
    }
}
