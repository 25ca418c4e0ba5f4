/*
 * One row in the mailbox list. Init_MailData stores the mail and its parent, looks up the item,
 * and shows either a random-box icon or an equipment icon. Box rows have their claim blocked when
 * the character cannot take a box. Button_Get grants the item, removes the mail from CharacterDB,
 * hides the row, and has the parent rebuild and lay out the list.
 */
using UnityEngine;

public class MailPrefab : MonoBehaviour
{
    ProfileMailBox parent;
    MailData myMailData;
    ItemData itemdata;

    [SerializeField]
    UIAtlas boxAtlas;
    [SerializeField]
    UIAtlas wearAtlas;
    [SerializeField]
    [Header("아이템 이름 및 텍스트 데이터")]
    UILabel mailTitleLabel;
    [SerializeField]
    UILabel mailContentsLabel;
    [SerializeField]
    [Header("아이템 이미지")]
    UISprite mailSprite;
    [SerializeField]
    [Header("비활성화 버튼")]
    GameObject buttonDisable;

    public void Init_MailData(MailData mailData, ProfileMailBox tParent)
    {
        gameObject.SetActive(true);

        myMailData = mailData;
        parent = tParent;

        itemdata = TableManager.GetInstance().Get_DBItem(myMailData.Get_ItemKey());

        // For boxes, the same Check_CanObtainBox result drives both the blocker and the choice of
        // contents text key.
        if (itemdata.Check_TypeIsRandomBox())
        {

            Init_Box();
            bool canObtainBox = ItemDB.Get_CharacterDB().Check_CanObtainBox();
            buttonDisable.SetActive(!canObtainBox);
            mailTitleLabel.TextKey = mailData.Get_MailTitleKey();
            mailContentsLabel.TextKey = (canObtainBox? 10900100 : 60002211 );
        }
        else
        {
            Init_EquipItem();
            mailTitleLabel.TextKey = mailData.Get_MailTitleKey();
            mailContentsLabel.TextKey = 10900100;
            buttonDisable.SetActive(false);
        }
    }
    void Init_Box()
    {
        mailSprite.atlas = boxAtlas;
        mailSprite.spriteName = TableManager.Get_BoxSprite(itemdata.itemID);
        mailSprite.MakePixelPerfect();
        // The box sprite is made pixel-perfect first and then shrunk to a fifth of that size.
        mailSprite.transform.localScale = new Vector3(0.2f, 0.2f, 1F);
    }
    void Init_EquipItem()
    {

        ItemLookOutData item = TableManager.GetInstance().GetItemLookOutData(itemdata.itemID); 
        mailSprite.atlas = wearAtlas;
        mailSprite.spriteName = item.Get_IconPath (ItemDB.Get_CharacterDB());
        mailSprite.MakePixelPerfect();
    }

    public void Button_Get()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // Box mail is removed only when Process_ObtainRandomBox returns true; equipment mail is
        // always removed after Set_ObtainItem.
        if (itemdata.Check_TypeIsRandomBox())
        {
            bool isObtain = ItemDB.Process_ObtainRandomBox (itemdata.itemID);
            if(isObtain)
                ItemDB.Get_CharacterDB().Progress_RemoveMail(myMailData);
        }
        else
        {
            ItemDB.Set_ObtainItem(itemdata.itemID, true);
            ItemDB.Get_CharacterDB().Progress_RemoveMail(myMailData);
        }

        // The parent refresh rebinds every row to the updated mail list, which is why this row is
        // hidden first.
        gameObject.SetActive(false);
        parent.Refresh_Popup();
        parent.Progress_Reposition();
    }


}
