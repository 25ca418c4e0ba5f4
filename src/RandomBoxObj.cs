/*
 * Shows one random box in the home scene as a mesh with a material per box tier and one of three
 * state markers: lock (not opening), clock (opening with time left) or open (timer finished).
 * Refresh_RandomBox binds a box and redraws everything. Update then polls every frame, updating
 * the countdown while opening and swapping the clock marker for the open marker once the timer
 * finishes. Clicks act only in the street room and when no popup other than the box HUD is up; a
 * finished box opens the open popup, any other goes to the HUD popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomBoxObj : MonoBehaviour
{
	private void Update()
	{
		this.Progress_Alarm();
	}

	public void Refresh_RandomBox(RandomBox randomBox)
	{
		// A null box hides this object without clearing myRandomBox, which keeps its previous
		// value.
		if (randomBox == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		this.myRandomBox = randomBox;
		this.Refresh_RandomBox();
		// The scene recomputes its arrow state after each new binding.
		HomeScene.Instance.SetArrowState();
	}

	public void Refresh_RandomBox()
	{
		this.meshRenderer.material = this.Get_Material();
		this.clokObj.SetActive(this.Check_ClockActive());
		this.openObj.SetActive(this.Check_NowOpenActive());
		this.LockObj.SetActive(this.Check_LockActive());
		if (this.Check_LockActive())
		{
			bool canUnlock = ItemDB.Get_CharacterDB().randomBoxContainer.Check_CanUnlock();
			// Lock overlay gets a dark background at 0.78 alpha with white text.
			this.lockBackImage.color = new Color(0f, 0f, 0f, 0.78f);
			this.lockText.color = Color.white;
		}
		this.clockText.text = this.myRandomBox.Get_LeftTime();
	}

	public void SetArrowActive(bool active)
	{
		// Always sets exactly three arrows, so canUnlockArrow needs at least three entries.
		for (int i = 0; i < 3; i++)
		{
			this.canUnlockArrow[i].SetActive(active);
		}
	}

	private Material Get_Material()
	{
		int boxID = this.myRandomBox.Get_BoxID();
		// Maps box ID to material index: silver 1, gold 2, crystal 3, diamond 4; bronze and any
		// unrecognised ID both use 0.
		if (boxID != (int)TYPE_KEY.ITEM_RANDOMBOX_BRONZE)
		{
			if (boxID != (int)TYPE_KEY.ITEM_RANDOMBOX_SILVER)
			{
				if (boxID != (int)TYPE_KEY.ITEM_RANDOMBOX_GOLD)
				{
					if (boxID != (int)TYPE_KEY.ITEM_RANDOMBOX_CRYSTAL)
					{
						if (boxID != (int)TYPE_KEY.ITEM_RANDOMBOX_DIAMOND)
						{
							return this.boxMaterials[0];
						}
						return this.boxMaterials[4];
					}
					else
					{
						return this.boxMaterials[3];
					}
				}
				else
				{
					return this.boxMaterials[2];
				}
			}
			else
			{
				return this.boxMaterials[1];
			}
		}
		else
		{
			return this.boxMaterials[0];
		}
	}

	public void Progress_TutorialArrow(bool active)
	{
		this.SetArrowActive(active);
	}

	private void Progress_Alarm()
	{
		// Only an opening box needs per-frame work; once finished, Progress_BoxOpen reruns every
		// frame while the box stays in the opening state.
		if (this.myRandomBox.Check_IsOpening())
		{
			this.clockText.text = this.myRandomBox.Get_LeftTime();
			if (this.myRandomBox.Check_OpenFinish())
			{
				this.Progress_BoxOpen();
			}
		}
	}

	private void Progress_BoxOpen()
	{
		this.clokObj.SetActive(this.Check_ClockActive());
		this.openObj.SetActive(this.Check_NowOpenActive());
	}

	private bool Check_ClockActive()
	{
		// Side effect: shows the tutorial time arrow whenever the tutorial is unfinished, on each
		// call from refresh or open.
		this.tutorialTimeArrow.SetActive(!ItemDB.Check_TutorialFinished_All());
		return this.myRandomBox.Check_IsOpening() && !this.myRandomBox.Check_OpenFinish();
	}

	private bool Check_NowOpenActive()
	{
		return this.myRandomBox.Check_IsOpening() && this.myRandomBox.Check_OpenFinish();
	}

	private bool Check_LockActive()
	{
		return !this.myRandomBox.Check_IsOpening();
	}

	public void Click_BoxEvent()
	{
		if (!ItemDB.Check_TutorialFinished_All())
		{
			this.Progress_TutorialArrow(false);
			if (this.myRandomBox.Check_IsOpening())
			{
				this.tutorialTimeArrow.SetActive(false);
			}
		}
		if (!HomeScene.Instance.Check_Room(HOME_ROOM.STREET_ROOM))
		{
			return;
		}
		// Any other active popup blocks the click, but a click still goes through while the box
		// HUD popup is the one showing.
		if (HomeScene.Instance.Check_PopupIsActive() && !HomeScene.Instance.Check_BoxHUDPopupIsActive())
		{
			return;
		}
		if (this.myRandomBox.Check_OpenFinish() && HomeScene.Instance != null)
		{
			HomeScene.Instance.Progress_BoxOpenPopup(this.myRandomBox, this.Get_Material());
			return;
		}
		if (HomeScene.Instance != null)
		{
			HomeScene.Instance.Progress_RandomBoxHUDPopup(this);
		}
	}

	public RandomBox Get_RandBox()
	{
		return this.myRandomBox;
	}

	public RandomBox myRandomBox;

	private float alarmTime;

	[SerializeField]
	[Header("랜덤박스 정보 표기 오브젝트")]
	private GameObject clokObj;

	[SerializeField]
	private GameObject openObj;

	[SerializeField]
	private GameObject LockObj;

	[SerializeField]
	[Header("Lock 표기 필드")]
	private Text lockText;

	[SerializeField]
	private Image lockBackImage;

	[SerializeField]
	private GameObject[] canUnlockArrow;

	[SerializeField]
	private MeshRenderer meshRenderer;

	[Header("랜덤박스 설정")]
	[SerializeField]
	private Text clockText;

	[SerializeField]
	private Material[] boxMaterials;

	[Header("튜토리얼용 시간 화살표 원래는 없다")]
	[SerializeField]
	private GameObject tutorialTimeArrow;
}
