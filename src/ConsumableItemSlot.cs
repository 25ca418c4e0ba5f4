/*
 * Shows the consumable item assigned to one slot, active or passive according to itemType, and
 * switches the add button, remove button and placeholder label to match. Init_Data reads the key
 * from the character DB on Start and again on every Update, so the slot follows DB changes made by
 * other scripts without an explicit refresh call. Refresh_ItemSprite draws that state.
 * Button_RemoveItem clears the DB field, tells the optional InventoryUIManager, and then re-reads
 * through Init_Data.
 */
using UnityEngine;

/// <summary>
/// 소모 아이템 슬롯 스크립트
/// 등록 버튼 중첩
/// </summary>
public class ConsumableItemSlot : MonoBehaviour
{
    public enum ConsumableItem
    {
        Active,
        Passive
    };

    [SerializeField]
    private ConsumableItem itemType;
    private int consumableItemKey;

    [Header("할당되지 않아도 되는 인벤토리 UI 매니저")]
    [SerializeField]
    private InventoryUIManager inventoryUIManager;

    [Header("할당된 아이템의 이미지")]
    [SerializeField]
    private UISprite itemSprite;

    [SerializeField]
    private GameObject consumLableObj;

    [SerializeField, Header("버튼들")]
    private GameObject removeButtonObj;

    [SerializeField]
    private GameObject addButtonObj;

    private CharacterDB charDB;

    private void Start()
    {
        Init_Data();
    }

    /// <summary>
    /// Polling every frame keeps the slot in step with DB edits made elsewhere, such as by the
    /// consumable popup. It also repeats the sprite lookup and the button toggles every frame.
    /// </summary>
    private void Update()
    {
        Init_Data();
    }

    /// <summary>
    /// 슬롯의 타입에 맞는 소모 아이템 데이터를 불러온다.
    /// </summary>
    public void Init_Data()
    {
        charDB = ItemDB.Get_CharacterDB();

        switch (itemType)
        {
            case ConsumableItem.Active:
                consumableItemKey = charDB.useActiveItem;
                break;
            case ConsumableItem.Passive:
                consumableItemKey = charDB.usePassiveItem;
                break;
        }

        Refresh_ItemSprite();
    }

    /// <summary>
    /// 슬롯마다 다른 소모아이템 키값을 가지고 스프라잇 지정 
    /// 버튼 갱신
    /// </summary>
    private void Refresh_ItemSprite()
    {
        // A key of 0 means nothing is assigned. For key 0 the sprite, and with it the remove
        // button, are hidden, while the add button and label are shown. Any nonzero key gives the
        // opposite.
        itemSprite.enabled = (consumableItemKey == 0) ? false : true;
        itemSprite.spriteName = TableManager.Get_ConsumableItemSpriteName(consumableItemKey);
        itemSprite.MakePixelPerfect();
        itemSprite.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        if(addButtonObj != null)
            addButtonObj.SetActive(consumableItemKey == 0);
        removeButtonObj.SetActive(!(consumableItemKey == 0));
        consumLableObj.SetActive(consumableItemKey == 0);

        // Until all tutorials are finished, both buttons are hidden whatever the key is. This
        // block must come after the toggles above so that it overrides them.
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            removeButtonObj.SetActive(false);
            if (addButtonObj != null)
                addButtonObj.SetActive(false);
        }
        
    }

    /// <summary>
    /// 소모 아이템 제거 버튼
    /// 매니저가 할당된 버전에서는 앞서 선택했던 소모 아이템과의 비교를 위해
    /// 매니저의 함수가 사용된다.
    /// </summary>
    public void Button_RemoveItem()
    {
        switch(itemType)
        {
            case ConsumableItem.Active:
                // The chained assignment clears both the DB field and the local key to 0 in one
                // step.
                consumableItemKey = charDB.useActiveItem = 0;
                // The manager may be left unassigned. When it is present, it is told about the
                // removal so it can compare against the item selected earlier.
                if(inventoryUIManager != null)
                    inventoryUIManager.Progress_DeSelectActive();
                break;
            case ConsumableItem.Passive:
                consumableItemKey = charDB.usePassiveItem = 0;
                if (inventoryUIManager != null)
                    inventoryUIManager.Progress_DeSelectPassive();
                break;
        }

        // Re-reads the now-zero key so the slot redraws as empty.
        Init_Data();
    }

}
