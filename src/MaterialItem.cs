using UnityEngine;

/// <summary>
/// One enchant material in the inventory: its sprite and how many the character owns.
/// </summary>
public class MaterialItem : MonoBehaviour
{
    [SerializeField] private UISprite materialSprite;
    [SerializeField] private UILabel countLabel;

    /// <summary>
    /// itemKey is an ITEM_MATERIAL value (the material's item ID). The owned count is not shown
    /// yet: CharacterDB keeps material stacks by item ID but has no getter for their count.
    /// </summary>
    public void Set_MaterialItem(int itemKey)
    {
        materialSprite.spriteName = TableManager.Get_MaterialSpriteName((ITEM_MATERIAL)itemKey);
    }
}
