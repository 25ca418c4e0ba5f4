/*
 * Shows a popup for a consumable item. It sets the item's table sprite, enlarges it, writes a
 * fixed effect description for the key and then activates the popup.
 */
using UnityEngine;

public class PassivePopup : MonoBehaviour
{
    [SerializeField]
    private UISprite itemSprite = null;
    [SerializeField]
    private UILabel itemDescription = null;

    public void Refresh_PassivePopup(int itemKey)
    {
        Refresh_ItemSprite(itemKey);

        gameObject.SetActive(true);
    }

    private void Refresh_ItemSprite(int itemKey)
    {
        itemSprite.spriteName = TableManager.Get_ConsumableItemSpriteName(itemKey);
        // The scale is set after MakePixelPerfect so the sprite ends up at its native size
        // enlarged 2.3 times.
        itemSprite.MakePixelPerfect();
        itemSprite.transform.localScale = new Vector3(2.3f, 2.3f, 2.3f);

        itemDescription.text = Get_ItemEffectString(itemKey);
    }

    /// <summary>
    /// The three active keys map to "MAX" texts and the three passive keys to "+20%" texts; any
    /// other key leaves the description empty.
    /// </summary>
    private string Get_ItemEffectString(int itemKey)
    {
        switch((CONSUM_KEY)itemKey)
        {
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_00:               return "MAX HP";
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01:               return "MAX POWER";
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_02:               return "MAX SPEED";
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_00:              return "HP+ 20%";
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_01:              return "POWER+ 20%";
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_02:              return "SPEED+ 20%";
        }

        return string.Empty;
    }
}
