/*
 * Drives one shared race-start popup for three modes: map select, world grand prix and free mode.
 * Each Show_ method sets the title text key, activates the root, initialises that mode's
 * sub-popup, refreshes player info, shows only the matching buttonInfos entry and rewires the
 * start button's first click callback to the sub-popup's start method. Awake must add a
 * placeholder delegate first, because the Show_ methods overwrite onClick[0] by index rather than
 * adding. During the tutorial the close button's collider is turned off and a start arrow is
 * shown.
 */
using UnityEngine;

public class RaceReadyPopup : MonoBehaviour
{
	private void Awake()
	{
		// Placeholder so onClick[0] exists for the Show_ methods to overwrite; an indexed
		// assignment into an empty list would be out of range.
		this.startButton.onClick.Add(new EventDelegate());
		for (int i = 0; i < this.infos.Length; i++)
		{
			this.infos[i].Refresh_All();
		}
	}

	private void Start()
	{
		if (!ItemDB.Check_TutorialFinished_All())
		{
			this.tutoPopupClose.GetComponent<BoxCollider>().enabled = false;
			this.raceStartArrow.SetActive(true);
		}
	}

	public void Show_MapSelectPopup(HomeMenuBT bt)
	{
		this.popupLabel.TextKey = 60002325;
		base.gameObject.SetActive(true);
		this.mapSelectPopup.Init_MapSelectPopup(bt);
		this.plyerInfo.Refresh_PlayerInfo();
		// buttonInfos index 0 is the map-select detail, 1 world grand prix, 2 free mode; exactly
		// one is left active.
		this.buttonInfos[0].SetActive(true);
		this.buttonInfos[1].SetActive(false);
		this.buttonInfos[2].SetActive(false);
		this.startButton.onClick[0] = new EventDelegate(new EventDelegate.Callback(this.mapSelectPopup.Button_Start));
	}

	public void Show_WorldGrandPrixPopup()
	{
		this.popupLabel.TextKey = 60002217;
		base.gameObject.SetActive(true);
		this.worldGrandPrixPopup.Refresh_ShowWorldGrandPrixPopup();
		this.plyerInfo.Refresh_PlayerInfo();
		this.buttonInfos[0].SetActive(false);
		this.buttonInfos[1].SetActive(true);
		this.buttonInfos[2].SetActive(false);
		this.startButton.onClick[0] = new EventDelegate(new EventDelegate.Callback(this.worldGrandPrixPopup.Progress_Start));
	}

	public void Show_FreeModePopup()
	{
		this.popupLabel.TextKey = 60002365;
		base.gameObject.SetActive(true);
		this.freeModePopup.Init_JusrRacePopup();
		this.plyerInfo.Refresh_PlayerInfo();
		this.buttonInfos[0].SetActive(false);
		this.buttonInfos[1].SetActive(false);
		this.buttonInfos[2].SetActive(true);
		this.startButton.onClick[0] = new EventDelegate(new EventDelegate.Callback(this.freeModePopup.Button_Start));
	}

	public bool Check_IsActive()
	{
		// Reports open if this root or any of the three mode popups is active, even when the root
		// itself is inactive.
		return base.gameObject.activeSelf || this.mapSelectPopup.gameObject.activeSelf || this.freeModePopup.gameObject.activeSelf || this.worldGrandPrixPopup.gameObject.activeSelf;
	}

	/// <summary>
	/// With the consumable panel open, the first close only hides it and restores the boss panel;
	/// the next close shuts all three mode popups and then this root.
	/// </summary>
	public void Button_Close()
	{
		if (this.consumablePopup.activeSelf)
		{
			SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
			this.Button_CounsumableClose();
		}
		else
		{
			SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
			this.mapSelectPopup.Button_Close();
			this.freeModePopup.Button_Close();
			this.worldGrandPrixPopup.Button_Close();
			base.gameObject.SetActive(false);
		}
	}

	public void Button_ConsumablePopup()
	{
		// The consumable panel takes the place of the world grand prix boss panel while shown;
		// Button_CounsumableClose swaps them back.
		this.consumablePopup.gameObject.SetActive(true);
		this.worldGrandPrixBossRoot.SetActive(false);
	}

	public void Button_CounsumableClose()
	{
		this.consumablePopup.gameObject.SetActive(false);
		this.worldGrandPrixBossRoot.SetActive(true);
	}

	[Header("레이스 준비 팝업 라벨")]
	[SerializeField]
	private LocalizeLabel popupLabel;

	[Header("레이스 팝업들")]
	[SerializeField]
	private MapSelectPopup mapSelectPopup;

	[SerializeField]
	private PopupWorldGrandPrix worldGrandPrixPopup;

	[SerializeField]
	private FreeModePopup freeModePopup;

	[SerializeField]
	private RaceReadyPlayerInfo plyerInfo;

	[Header("시작버튼")]
	[SerializeField]
	private UIButton startButton;

	[SerializeField]
	[Header("레이스 시작 버튼 세부 정보들")]
	private GameObject[] buttonInfos;

	[Header("아이템 장착 팝업")]
	[SerializeField]
	private GameObject consumablePopup;

	[SerializeField]
	[Header("월드 그랑프리 보스 패널")]
	private GameObject worldGrandPrixBossRoot;

	[Header("플레이어 게이지")]
	[SerializeField]
	private GageStatInfo[] infos;

	[SerializeField]
	[Header("튜토리얼 레이스 시작 화살표")]
	private GameObject raceStartArrow;

	[SerializeField]
	[Header("튜토리얼 팝업 닫기 버튼")]
	private GameObject tutoPopupClose;
}
