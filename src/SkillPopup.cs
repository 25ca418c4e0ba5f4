/*
 * Runs the skill tree popup: it tracks one selected SkillBtn, shows its command preview and
 * whether the learn button is disabled, and spends skill points to buy a skill or raise its tier.
 * OnEnable selects the first button and refreshes level caps on every opening. Buying and
 * enchanting both deduct points, pop a spend label, update the button, save through ItemDB, then
 * reselect the button to redraw. Direction keys walk each button's neighbour links, and while the
 * tutorial is unfinished the arrows, close button and disableButton follow a guided sequence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillPopup : MonoBehaviour
{
	private void Start()
	{
		this.parentHomeScene = HomeScene.Instance;
		// Opening the popup clears the character's new-skill flag.
		ItemDB.Get_CharacterDB().isNewSkill = false;
		if (!ItemDB.Check_TutorialFinished_All())
		{
			this.closeButton.GetComponent<BoxCollider>().enabled = false;
			this.closeButton.enabled = false;
			this.skillTutoDesc.SetActive(true);
		}
		if (!ItemDB.Check_TutorialFinished_All())
		{
			this.disableButton.SetActive(true);
		}
	}

	public void Progress_TutoArrow()
	{
		this.tutoSkillSelectArrow.SetActive(true);
	}

	/// <summary>
	/// Selection path: deselects all, selects this button, sets disableButton from the point,
	/// prerequisite and tier checks, then shows a command preview chosen by command length.
	/// </summary>
	public void Progress_SelectSkillBtn(SkillBtn skillBtn)
	{
		this.seletBtn = skillBtn;
		this.OnDeSelectAll();
		this.seletBtn.SetSelectSkillBtn();
		this.disableButton.SetActive(this.Check_DeactiveButton());
		this.GetPreviewCommand(this.seletBtn.GetSkillCommand().length).SetCommandPreview(this.seletBtn.GetSkillCommand());
		this.Refresh_ButtonBlink();
		// Tutorial, before the close arrow appears: only skill 20900002 gets the learn arrow and
		// an enabled button; any other skill shows the selection arrow instead.
		if (!ItemDB.Check_TutorialFinished_All() && !this.tutoPopupCloseArrow.activeSelf)
		{
			this.tutoSkillSelectArrow.SetActive(skillBtn.GetSkillIdx() != 20900002);
			this.tutoLearnButtonArrow.SetActive(skillBtn.GetSkillIdx() == 20900002);
			this.disableButton.SetActive(skillBtn.GetSkillIdx() != 20900002);
		}
		// Runs after the block above and sets disableButton again; once the close arrow is
		// showing, the learn button stays disabled.
		if (!ItemDB.Check_TutorialFinished_All())
		{
			this.disableButton.SetActive(skillBtn.GetSkillIdx() != 20900002);
			if (this.tutoPopupCloseArrow.activeSelf)
			{
				this.disableButton.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Same steps as the single-argument overload minus all tutorial handling; the tuto flag is
	/// never read. InitSkillPopup calls this one.
	/// </summary>
	public void Progress_SelectSkillBtn(SkillBtn skillBtn, bool tuto)
	{
		this.seletBtn = skillBtn;
		this.OnDeSelectAll();
		this.seletBtn.SetSelectSkillBtn();
		this.disableButton.SetActive(this.Check_DeactiveButton());
		this.GetPreviewCommand(this.seletBtn.GetSkillCommand().length).SetCommandPreview(this.seletBtn.GetSkillCommand());
		this.Refresh_ButtonBlink();
	}

	/// <summary>
	/// Runs each time the popup becomes active, so the point label, first selection and level caps
	/// are rebuilt on every opening.
	/// </summary>
	public void OnEnable()
	{
		this.InitSkillPopup();
		this.InitLevelCap();
	}

	private bool Check_DeactiveButton()
	{
		// Disabled unless all three hold: enough points, prerequisite owned, tier below 5.
		return !(this.Check_EnoughPoint() && this.seletBtn.Check_HavePrecedingSkill() && !this.Check_SkillLevelMax());
	}

	private void Refresh_ButtonBlink()
	{
		for (int i = 0; i < this.skillBtnList.Count; i++)
		{
			this.skillBtnList[i].Refresh_Blink();
		}
	}

	private bool Check_EnoughPoint()
	{
		CharacterDB characterDB = ItemDB.Get_CharacterDB();
		SkillDataInfo skillDataInfo = characterDB.skillManager.Get_SkillDataInfo(this.seletBtn.GetSkillIdx());
		SkillBuyPointData skillBuyPointData = TableManager.GetInstance().GetSkillBuyPointData(this.seletBtn.GetSkillIdx());
		int needPoint = 0;
		// Tier 0 uses the buy cost, tiers 1 to 4 the next reinforce cost (tier 1 reads
		// iReinforce2TrickPoint). Tier 5 or more leaves needPoint at 0 and returns true, leaving
		// the max check to decide. E.g. 3 points against a tier-2 cost of 4 returns false.
		if (skillDataInfo.iSkillTier == 0)
		{
			needPoint = skillBuyPointData.iBuyTrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 1)
		{
			needPoint = skillBuyPointData.iReinforce2TrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 2)
		{
			needPoint = skillBuyPointData.iReinforce3TrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 3)
		{
			needPoint = skillBuyPointData.iReinforce4TrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 4)
		{
			needPoint = skillBuyPointData.iReinforce5TrickPoint;
		}
		return characterDB.iSkillPoint >= needPoint;
	}

	private bool Check_SkillLevelMax()
	{
		CharacterDB characterDB = ItemDB.Get_CharacterDB();
		SkillDataInfo skillDataInfo = characterDB.skillManager.Get_SkillDataInfo(this.seletBtn.GetSkillIdx());
		// 5 is treated as the top tier here and in SetEnchantSkill and CheckLimitUpgrage.
		return skillDataInfo.iSkillTier >= 5;
	}

	private void OnDeSelectAll()
	{
		for (int i = 0; i < this.skillBtnList.Count; i++)
		{
			this.skillBtnList[i].SetNonSelectBtn();
		}
	}

	private void InitSkillPopup()
	{
		this.leftSkillPoint.text = ItemDB.Get_CharacterDB().iSkillPoint.ToString();
		this.Progress_SelectSkillBtn(this.skillBtnList[0], false);
	}

	private void InitLevelCap()
	{
		int level = ItemDB.Get_CharacterLv();
		// Each cap block works out its own display from the current character level.
		for (int i = 0; i < this.levelCapBlock.Length; i++)
		{
			this.levelCapBlock[i].Progress_LevelCap(level);
		}
	}

	public void Button_ClosePopup()
	{
		HomeScene.Instance.Progress_ShowSkillPopup(false);
		if (!ItemDB.Check_TutorialFinished_All())
		{
			// Tutorial only: closing reveals the next tutorial object.
			this.nextTutorial.SetActive(true);
		}
	}

	public void BuySkillBtn()
	{
		// Tutorial step: learning hides the selection and learn arrows, shows the close arrow,
		// re-enables the close button and its collider and sets tutorial version 7.
		if (!ItemDB.Check_TutorialFinished_All())
		{
			this.tutoSkillSelectArrow.SetActive(false);
			this.tutoLearnButtonArrow.SetActive(false);
			this.tutoPopupCloseArrow.SetActive(true);
			this.closeButton.GetComponent<BoxCollider>().enabled = true;
			this.closeButton.enabled = true;
			ItemDB.Set_TutorialVersion(7);
		}
		this.SetSkillBuyOrEnchant();
	}

	/// <summary>
	/// Moves along the selected button's neighbour link for the key; a null link keeps the
	/// selection. Unlike Progress_SelectSkillBtn, it leaves the preview and disableButton as they
	/// were.
	/// </summary>
	public void SetMoveCursor(PSKEY_LIST eKey)
	{
		if (this.seletBtn == null)
		{
			return;
		}
		if (eKey == PSKEY_LIST.PSKEY_UP)
		{
			if (this.seletBtn.upDirection != null)
			{
				this.seletBtn.SetNonSelectBtn();
				this.seletBtn = this.seletBtn.upDirection;
				this.seletBtn.SetSelectSkillBtn();
			}
		}
		else if (eKey == PSKEY_LIST.PSKEY_DOWN)
		{
			if (this.seletBtn.downDirection != null)
			{
				this.seletBtn.SetNonSelectBtn();
				this.seletBtn = this.seletBtn.downDirection;
				this.seletBtn.SetSelectSkillBtn();
			}
		}
		else if (eKey == PSKEY_LIST.PSKEY_RIGHT)
		{
			if (this.seletBtn.rightDirection != null)
			{
				this.seletBtn.SetNonSelectBtn();
				this.seletBtn = this.seletBtn.rightDirection;
				this.seletBtn.SetSelectSkillBtn();
			}
		}
		else if (eKey == PSKEY_LIST.PSKEY_LEFT)
		{
			if (this.seletBtn.leftDirection != null)
			{
				this.seletBtn.SetNonSelectBtn();
				this.seletBtn = this.seletBtn.leftDirection;
				this.seletBtn.SetSelectSkillBtn();
			}
		}
	}

	private void SetBuySkill()
	{
		CharacterDB characterDB = ItemDB.Get_CharacterDB();
		SkillDataInfo skillDataInfo = characterDB.skillManager.Get_SkillDataInfo(this.seletBtn.GetSkillIdx());
		// Buying applies only when both iItemID and iItemUID are -1.
		if (skillDataInfo.iItemID != -1 || skillDataInfo.iItemUID != -1)
		{
			return;
		}
		SkillBuyPointData skillBuyPointData = TableManager.GetInstance().GetSkillBuyPointData(this.seletBtn.GetSkillIdx());
		if (skillBuyPointData == null)
		{
			return;
		}
		if (!this.seletBtn.Check_HavePrecedingSkill())
		{
			return;
		}
		// Too few points shows table text 60002137 in an error popup and spends nothing.
		if (characterDB.iSkillPoint < skillBuyPointData.iBuyTrickPoint)
		{
			TextData textData = TableManager.GetInstance().GetTextData(60002137);
			this.parentHomeScene.Progress_ShowErrorPopup(textData.strEnText);
			return;
		}
		// Deducts, pops the spend label, grants the skill item, counts one learn statistic, then
		// saves once; e.g. 10 points with cost 3 leaves the label at 7.
		characterDB.iSkillPoint -= skillBuyPointData.iBuyTrickPoint;
		this.Progress_SpendLabel(skillBuyPointData.iBuyTrickPoint);
		this.leftSkillPoint.text = characterDB.iSkillPoint.ToString();
		ItemDB.Set_ObtainItem(this.seletBtn.GetSkillIdx());
		ItemDB.Get_CharacterDB().Add_StatisticsValue(E_STATISTICS_KEY.KEY_SKILL_LEAN, 1);
		this.seletBtn.UpdateSkillBtn();
		this.seletBtn.SetSelectSkillBtn();
		ItemDB.Progress_Save();
		// Reselecting reruns the disable check and tutorial arrow logic against the new state.
		this.Progress_SelectSkillBtn(this.seletBtn);
		this.Refresh_ButtonBlink();
	}

	private void SetEnchantSkill()
	{
		CharacterDB characterDB = ItemDB.Get_CharacterDB();
		SkillDataInfo skillDataInfo = characterDB.skillManager.Get_SkillDataInfo(this.seletBtn.GetSkillIdx());
		// Enchanting needs both IDs set, i.e. neither is -1.
		if (skillDataInfo.iItemID == -1 || skillDataInfo.iItemUID == -1)
		{
			return;
		}
		if (skillDataInfo.iSkillTier >= 5)
		{
			return;
		}
		SkillBuyPointData skillBuyPointData = TableManager.GetInstance().GetSkillBuyPointData(this.seletBtn.GetSkillIdx());
		if (skillBuyPointData == null)
		{
			return;
		}
		int needPoint = 0;
		// Cost of the next tier: tier 1 uses iReinforce2TrickPoint up to tier 4 with
		// iReinforce5TrickPoint; tier 0 matches no branch and costs 0.
		if (skillDataInfo.iSkillTier == 1)
		{
			needPoint = skillBuyPointData.iReinforce2TrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 2)
		{
			needPoint = skillBuyPointData.iReinforce3TrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 3)
		{
			needPoint = skillBuyPointData.iReinforce4TrickPoint;
		}
		else if (skillDataInfo.iSkillTier == 4)
		{
			needPoint = skillBuyPointData.iReinforce5TrickPoint;
		}
		if (characterDB.iSkillPoint < needPoint)
		{
			TextData textData = TableManager.GetInstance().GetTextData(60002137);
			this.parentHomeScene.Progress_ShowErrorPopup(textData.strEnText);
			return;
		}
		characterDB.iSkillPoint -= needPoint;
		this.Progress_SpendLabel(needPoint);
		this.leftSkillPoint.text = characterDB.iSkillPoint.ToString();
		// Points are taken first, then the skill manager raises the tier.
		characterDB.skillManager.Progress_SkillTierUpgrade(this.seletBtn.GetSkillIdx());
		this.seletBtn.UpdateSkillBtn();
		this.seletBtn.SetSelectSkillBtn();
		ItemDB.Progress_Save();
		this.Progress_SelectSkillBtn(this.seletBtn);
	}

	public void SetSkillBuyOrEnchant()
	{
		CharacterDB characterDB = ItemDB.Get_CharacterDB();
		SkillDataInfo skillDataInfo = characterDB.skillManager.Get_SkillDataInfo(this.seletBtn.GetSkillIdx());
		// Either ID at -1 routes to buying; if only one is -1, SetBuySkill returns at its own
		// check without spending.
		if (skillDataInfo.iItemID == -1 || skillDataInfo.iItemUID == -1)
		{
			this.SetBuySkill();
		}
		else
		{
			this.SetEnchantSkill();
		}
	}

	private bool CheckLimitUpgrage()
	{
		CharacterDB characterDB = ItemDB.Get_CharacterDB();
		SkillDataInfo skillDataInfo = characterDB.skillManager.Get_SkillDataInfo(this.seletBtn.GetSkillIdx());
		return skillDataInfo.iSkillTier >= 5;
	}

	public void SetSkillPlayTime(float time)
	{
		// Zero shows a placeholder; other values use default float formatting, e.g. 1.5 becomes
		// 1.5s.
		if (time == 0f)
		{
			this.previewTime.text = "--s";
		}
		else
		{
			this.previewTime.text = time + "s";
		}
	}

	public void Set_ButtonLabel(string text)
	{
		this.infoLabel.text = text;
	}

	public void Set_ButtonLabel(int textKey)
	{
		this.infoLabel.TextKey = textKey;
	}

	public void SetUpgradeSkillInfo(int iCost, int curGetPower, int nextGetPower)
	{
		this.curSkillCurGetGage.gameObject.SetActive(true);
		this.curSkillNextGetGage.gameObject.SetActive(true);
		this.curSkillCurGetGage.text = curGetPower.ToString();
		this.curSkillNextGetGage.text = nextGetPower.ToString();
		this.nextLevel.SetActive(true);
		this.maxLevel.SetActive(false);
		this.previewPower.text = curGetPower.ToString();
	}

	public void SetMaxSkillTierSKillInfo(int maxPower)
	{
		this.curSkillCurGetGage.gameObject.SetActive(true);
		this.curSkillNextGetGage.gameObject.SetActive(false);
		this.nextLevel.SetActive(false);
		this.maxLevel.SetActive(true);
		this.curSkillCurGetGage.text = maxPower.ToString();
		this.previewPower.text = maxPower.ToString();
	}

	public void Set_BadgeSprite(int curTier, int nextTier)
	{
		// Badge sprite names are built from the tier, e.g. tier 3 gives Icon_Badge_3.
		this.curBadge.spriteName = string.Format("Icon_Badge_{0}", curTier);
		this.nextBadge.spriteName = string.Format("Icon_Badge_{0}", nextTier);
	}

	public void Set_PreviewSprite(string spName)
	{
		this.previewSprite.spriteName = spName;
	}

	public void SetPreviewColor(Color newColor)
	{
		this.previewColor.color = newColor;
	}

	public void Progress_ActiveMiddleInfo(bool active)
	{
		this.skillInfoObj.SetActive(active);
	}

	public void Set_SkillNameLabel(string skillName)
	{
		this.skillNameLabel.text = skillName;
	}

	public void Set_SkillPointLavel(string point)
	{
		this.costLabel.text = point;
	}

	private PreviewCommand GetPreviewCommand(int length)
	{
		// Length-2 commands use the first preview, any other length the second; only the chosen
		// one stays active.
		if (length == 2)
		{
			this.previewCommands[0].gameObject.SetActive(true);
			this.previewCommands[1].gameObject.SetActive(false);
			return this.previewCommands[0];
		}
		this.previewCommands[0].gameObject.SetActive(false);
		this.previewCommands[1].gameObject.SetActive(true);
		return this.previewCommands[1];
	}

	private void Progress_SpendLabel(int value)
	{
		// Floating label spawned under labelPopPosition shows the spent amount, e.g. -3, and is
		// destroyed after one second.
		GameObject spendLabel = UnityEngine.Object.Instantiate<GameObject>(this.popPrefabLabel, this.labelPopPosition);
		spendLabel.GetComponent<UILabel>().text = "-" + value.ToString();
		UnityEngine.Object.Destroy(spendLabel, 1f);
	}

	/// <summary>
	/// Null only before the first selection, which SetMoveCursor checks for.
	/// </summary>
	private SkillBtn seletBtn;

	[SerializeField]
	private List<SkillBtn> skillBtnList;

	[Header("왼쪽 패널 정보")]
	[SerializeField]
	private GameObject popPrefabLabel;

	[SerializeField]
	private Transform labelPopPosition;

	[SerializeField]
	private UILabel leftSkillPoint;

	[SerializeField]
	private SkillLevelBlockCap[] levelCapBlock;

	[Header("우측 패널 정보")]
	[Header("스킬 정보 표시")]
	[SerializeField]
	private UISprite previewSprite;

	[SerializeField]
	private UISprite previewColor;

	[SerializeField]
	private UILabel previewPower;

	[SerializeField]
	private UILabel previewTime;

	[SerializeField]
	private UILabel skillNameLabel;

	[Header("스킬 정보 중간 패널")]
	[SerializeField]
	private GameObject skillInfoObj;

	[Header("스킬 정보 중간 패널")]
	[SerializeField]
	private GameObject maxLevel;

	[SerializeField]
	private GameObject nextLevel;

	[SerializeField]
	private UISprite curBadge;

	[SerializeField]
	private UISprite nextBadge;

	[SerializeField]
	private UILabel curSkillCurGetGage;

	[SerializeField]
	private UILabel curSkillNextGetGage;

	[SerializeField]
	[Header("커맨드 정보")]
	private PreviewCommand[] previewCommands;

	[Header("버튼 정보 표시")]
	[SerializeField]
	private UILabel costLabel;

	[SerializeField]
	private UILabel infoLabel;

	private HomeScene parentHomeScene;

	[SerializeField]
	[Header("모바일 UI")]
	private GameObject frameMobile;

	[SerializeField]
	private GameObject cancelBtn;

	[SerializeField]
	private GameObject disableButton;

	[SerializeField]
	private UIButton skillBuyBtn;

	[SerializeField]
	[Header("튜토리얼 스킬 가이드 화살표")]
	private GameObject tutoSkillSelectArrow;

	[SerializeField]
	[Header("튜토리얼 스킬 가이드 학습 버튼 화살표")]
	private GameObject tutoLearnButtonArrow;

	[Header("튜토리얼 스킬 가이드 팝업 닫기 화살표")]
	[SerializeField]
	private GameObject tutoPopupCloseArrow;

	[SerializeField]
	[Header("튜토리얼 스킬 가이드 팝업 닫기 버튼")]
	private UIButton closeButton;

	[Header("튜토리얼 스킬 설명 오브젝트")]
	[SerializeField]
	private GameObject skillTutoDesc;

	[SerializeField]
	[Header("튜토리얼 레이스 팝업 설정 오브젝트")]
	private GameObject nextTutorial;
}
