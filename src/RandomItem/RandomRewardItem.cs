/*
 * Shows one reward slot. Each Init method picks the atlas and sprite name for an equipment,
 * enchant material or consumable item, then shows either the grade panel or the amount panel.
 * Set_ItemSprite applies the name, resizes the sprite and shows the equipment panel. The enchant
 * and consumable methods therefore switch to the count panel after calling it.
 */
using UnityEngine;

namespace RandomItem
{
    public class RandomRewardItem : MonoBehaviour
    {
        private ItemData itemData;

        [Header("사전 할당된 아틀라스")]
        [SerializeField] private UIAtlas equipAtlas;
        [SerializeField] private UIAtlas enchantAtlas;
        [SerializeField] private UIAtlas consumAtlas;

        [Header("변경될 아이템 스프라이트")]
        [SerializeField] private UISprite itemSprite;

        [Header("장비 패널")]
        [SerializeField] private GameObject equipPanel;
        [SerializeField] private UISprite equipClass;
        [SerializeField] private UISprite[] equipStar;

        [Header("카운팅 패널")]
        [SerializeField] private GameObject countPanel;
        [SerializeField] private UILabel countLabel;

        /// <summary>
        /// The icon name is looked up with the character table from ItemDB. The grade sprite comes
        /// from the table row for itemKey.
        /// </summary>
        public void Init_EquipItemInfo(int itemKey, int itemAmount)
        {
            string tSpriteName = TableManager.GetInstance().Get_ItemIcon(itemKey, ItemDB.Get_CharacterDB());
            itemData = TableManager.GetInstance().Get_DBItem(itemKey);

            itemSprite.atlas = equipAtlas;
            Set_ItemSprite(tSpriteName);

            equipClass.spriteName = TableManager.Get_GradeSpriteName(itemData.itemGrade);

            equipPanel.SetActive(true);
            countPanel.SetActive(false);
        }

        public void Init_EnchantItemInfo(int itemKey, int itemAmount)
        {
            // The key is used directly as an ITEM_MATERIAL value to get the sprite name.
            string tSpriteName = TableManager.Get_MaterialSpriteName((ITEM_MATERIAL)itemKey);

            itemSprite.atlas = enchantAtlas;
            Set_ItemSprite(tSpriteName);

            // An amount of 3 shows "x3".
            countLabel.text = string.Format("x{0}", itemAmount);

            equipPanel.SetActive(false);
            countPanel.SetActive(true);
        }

        public void Init_ConsumItemInfo(int itemKey, int itemAmount)
        {
            string tSpriteName = TableManager.Get_ConsumableItemSpriteName(itemKey);

            itemSprite.atlas = consumAtlas;
            Set_ItemSprite(tSpriteName);

            countLabel.text = string.Format("x{0}", itemAmount);

            equipPanel.SetActive(false);
            countPanel.SetActive(true);
        }

        private void Set_ItemSprite(string tSpriteName)
        {
            itemSprite.spriteName = tSpriteName;
            // MakePixelPerfect sizes the sprite to its new image, so it must come after the name
            // is set.
            itemSprite.MakePixelPerfect();

            equipPanel.SetActive(true);
            countPanel.SetActive(false);
        }
    }
}
