/*
 * Activates the task popup's frame and buttons, then shows a task's cost icon and amount. Both
 * SetTaskInfoPopup overloads look up the resource item from the task's iUseResourceID and fill in
 * the cost only when that item is a gold resource. The int overload first fetches the task row by
 * ID.
 */
using UnityEngine;

public class TaskInfoPopup : MonoBehaviour
{
	[SerializeField] private GameObject frameBackMobile;
	[SerializeField] private GameObject actionBtnObj;
	[SerializeField] private GameObject cancelBtnObj;
	[SerializeField] private UISprite costTypeImg;
	[SerializeField] private UILabel costLabel;

	private void Start()
	{
		frameBackMobile.SetActive(true);
		actionBtnObj.SetActive(true);
		cancelBtnObj.SetActive(true);

		if (TableManager.Check_Platform(PLATFORM.MOBILE))
		{
			InitMobile();
		}
	}

	private void InitMobile()
	{
		frameBackMobile.SetActive(true);
		actionBtnObj.SetActive(true);
		cancelBtnObj.SetActive(true);
	}

	// Task 이미지 지정.
	public void SetTaskInfoPopup(int taskID)
	{
		// 작업 팝업 설정 정보 획득.
		CharacterTaskData popupData = TableManager.GetInstance().GetCharTaskData(taskID);
		// A missing task row or item row returns quietly and leaves the previous cost on screen.
		if(popupData == null)
		{
			return;
		}

		// 비용 기반 정보 획득.
		ItemData itemData = TableManager.GetInstance().Get_DBItem(popupData.iUseResourceID);
		if(itemData == null)
		{
			return;
		}

		// 골드.
		if (itemData.Check_ItemType(ITEM_TYPE.RESOURCE_GOLD))
		{
			// The item ID is cast to ITEM_TYPE to pick the sprite. An ID that matches no listed
			// type gets an empty sprite name.
			costTypeImg.spriteName = Defines.StrSpriteName.Get_SpriteNamToType((ITEM_TYPE)itemData.itemID);
			costTypeImg.MakePixelPerfect();

			// 크리스탈 / 골드 비용.
			costLabel.text = popupData.iUseResourceVal.ToString();
		}

	}

	// Task 이미지 지정.
	public void SetTaskInfoPopup(CharacterTaskData taskData)
	{
		// 비용 기반 정보 획득.
		ItemData itemData = TableManager.GetInstance().Get_DBItem(taskData.iUseResourceID);
		if (itemData == null)
		{
			return;
		}

		// 골드.
		if (itemData.Check_ItemType(ITEM_TYPE.RESOURCE_GOLD))
		{
			costTypeImg.spriteName = Defines.StrSpriteName.Get_SpriteNamToType((ITEM_TYPE)itemData.itemID);
			costTypeImg.MakePixelPerfect();

			// 크리스탈 / 골드 비용.
			costLabel.text = taskData.iUseResourceVal.ToString();
		}

	}
}
