using UnityEngine;

/// <summary>
/// One node of the skill tree. It shows the on/off sprite and the tier badge, recolours the lines
/// to its preceding skills, and when selected fills the parent popup with rank-up costs.
/// </summary>
public class SkillBtn : MonoBehaviour
{
	// 스킬 팝업 오브젝트
	[SerializeField] private SkillPopup parentSkillPopup;
	// 스킬 버튼 이미지.
	private UISprite skillBtnImg;

	// 스킬 정보.
	[Header("스킬 정보")]
	[SerializeField] private int skillItemIDX;			// ItemDB 아이템 인덱스. (스킬 인덱스 == 스킬 아이템 키값)
	/// <summary>
	/// Owning any one of these is enough to unlock the skill, because Check_HavePrecedingSkill
	/// returns true on the first match of any entry.
	/// </summary>
	[SerializeField] private PrevSkill[] precedingSkills;		// 선행 스킬.
	[Header("스킬 Sprite 이름")]
	[SerializeField] private string skillPreViewPath;				// 스킬에서 사용하는 프리뷰 이미지 명칭.
	[SerializeField] private string skillPreViewPathPS4;	// PS4 전용 스킬명.

	// (우상단) 숙련도 표시.
	// 숙련도 Sprite, 스킬 레벨.
	[Header("스킬 팝업 패널")]
	[SerializeField] private UISprite selectedBackImg;		// 선택 됐을 경우 나타나는 배경 오브젝
	[SerializeField] private UISprite tireImg;					// 숙련도 스프라이트.
	[SerializeField] private int tierLevel;
	[SerializeField] private Color tierColor;

	// 스킬 커멘트.
	[SerializeField] private SkillCommand command;

	// 스킬 구매 가능 레벨
	[Header("스킬 구매 가능 레벨")]
	[SerializeField] private int skillLevel;

	// 버튼 스프라이트 이름.
	[Header("버튼 스프라이트 이름")]
	[SerializeField] string strSkillOn;
	[SerializeField] string strSkillOff;

	// 조이스틱 방향 버튼.
	[Header("조이스틱 방향 버튼")]
	[SerializeField] public SkillBtn upDirection;
	[SerializeField] public SkillBtn downDirection;
	[SerializeField] public SkillBtn rightDirection;
	[SerializeField] public SkillBtn leftDirection;

	private CharacterDB curDBPack;

	private	Color activeColor						= new Color(0.8f, 0.972549019607843f, 0);
	private	Color deactiveColor					= new Color(0.541176470588235f, 0.541176470588235f, 0.541176470588235f);

	// Use this for initialization
	void Awake ()
	{
		curDBPack = ItemDB.Get_CharacterDB();
		skillBtnImg = GetComponent<UISprite>();

		// With no tween target, UIButton's state colouring leaves this sprite alone, so only
		// UpdateSkillBtn decides what it looks like.
		skillBtnImg.GetComponent<UIButton>().tweenTarget = null;
	}

	void Start ()
	{
		UpdateSkillBtn();
	}

	// 스킬 정보 갱신.
	public void UpdateSkillBtn()
	{
		// A result of 0 counts as not owned: the off sprite is shown and there is no badge.
		int ownedSkillID = ItemDB.Get_SkillID(skillItemIDX);
		if (ownedSkillID == 0)
		{
			skillBtnImg.spriteName = strSkillOff;
			tireImg.gameObject.SetActive(false);
		}
		else
		{
			SkillDataInfo nowInfo = curDBPack.skillManager.Get_SkillDataInfo(skillItemIDX);
			skillBtnImg.spriteName = strSkillOn;
			tireImg.gameObject.SetActive(true);
			// The badge name comes from the tier, e.g. tier 3 gives "Icon_Badge_3".
			tireImg.spriteName = string.Format("Icon_Badge_{0}", nowInfo.iSkillTier);
			tireImg.MakePixelPerfect();
			tireImg.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		}

		// Called here for the line colours; the bool it returns is ignored.
		Check_HavePrecedingSkill();
	}

	// 이 스킬 버튼을 눌렀을 경우 처리 프로세스.
	public void TouchSkillBtn()
	{
		if(parentSkillPopup == null)
		{
			return;
		}

		parentSkillPopup.Progress_SelectSkillBtn(this);
	}

	// 이 스킬을 선택한 경우 처리 프로세스.
	public void SetSelectSkillBtn()
	{
		// Read here as Refresh_Blink does: the popup's first OnEnable selects before this button's Awake.
		curDBPack = ItemDB.Get_CharacterDB();
		SkillDataInfo selectTable = curDBPack.skillManager.Get_SkillDataInfo(skillItemIDX);
		ItemData itemTable = TableManager.GetInstance().Get_DBItem(skillItemIDX);
		if(itemTable == null)
		{
			return;
		}

		TextData skillNameText = TableManager.GetInstance().GetTextData(itemTable.itemNameTextID);
		if(skillNameText == null)
		{
			return;
		}

		// 스킬 명 지정.
		parentSkillPopup.Set_SkillNameLabel(skillNameText.strEnText);

		selectedBackImg.gameObject.SetActive(true);
		selectedBackImg.GetComponent<TweenAlpha>().enabled = false;
		selectedBackImg.alpha = 1.0f;

		Set_SkillSprite();

		int currentValue = 0;
		int nextValue = 0;
		int needPoint = 0;
		int curTier = 0;
		float skillPlayTime = 0.0f;

		// 아이템이 존재하는 상태.
		if (selectTable.iItemID != -1 && selectTable.iItemUID != -1)
		{
			SkillBuyPointData skillPointData = TableManager.GetInstance().GetSkillBuyPointData(GetSkillIdx());
			if(skillPointData == null)
			{
				return;
			}

			// At tier N the current value is power N, the next is power N+1, and the cost is
			// ReinforceN+1. At tier 5 there is no next rank, so nextValue and needPoint stay 0.
			if (selectTable.iSkillTier == 1)
			{
				currentValue = skillPointData.iGetSkillPower1St;
				nextValue = skillPointData.iGetSkillPower2St;
				needPoint = skillPointData.iReinforce2TrickPoint;
			}
			// 2랭크 스킬 정보.
			else if (selectTable.iSkillTier == 2)
			{
				currentValue = skillPointData.iGetSkillPower2St;
				nextValue = skillPointData.iGetSkillPower3St;
				needPoint = skillPointData.iReinforce3TrickPoint;
			}
			// 3랭크 스킬 정보.
			else if (selectTable.iSkillTier == 3)
			{
				currentValue = skillPointData.iGetSkillPower3St;
				nextValue = skillPointData.iGetSkillPower4St;
				needPoint = skillPointData.iReinforce4TrickPoint;

			}
			// 4랭크 스킬 정보.
			else if (selectTable.iSkillTier == 4)
			{
				currentValue = skillPointData.iGetSkillPower4St;
				nextValue = skillPointData.iGetSkillPower5St;
				needPoint = skillPointData.iReinforce5TrickPoint;
			}
			// 5랭크 스킬 정보.
			else if (selectTable.iSkillTier == 5)
			{
				currentValue = skillPointData.iGetSkillPower5St;
			}

			// 현재 숙력도 값을 가져온다.
			curTier = selectTable.iSkillTier;
			skillPlayTime = skillPointData.skillPlayTime;
		}
		// 아이템이 없는 상태
		else
		{
			// Purchase preview: current power 0, next is rank-1 power, cost is the buy price.
			// curTier and skillPlayTime stay 0.
			SkillBuyPointData skillPointData = TableManager.GetInstance().GetSkillBuyPointData(GetSkillIdx());

			currentValue = 0;
			nextValue = skillPointData.iGetSkillPower1St;
			needPoint = skillPointData.iBuyTrickPoint;
		}

		// Unowned skills (tier 0) get a fixed dark preview colour instead of tierColor.
		Color previewColor = ( curTier <= 0 ? new Color(0.1f, 0.12f, 0.13f) : tierColor);
		parentSkillPopup.SetPreviewColor(previewColor);

		parentSkillPopup.Progress_ActiveMiddleInfo(curTier >= 1);

		// At max tier no upgrade info is shown, and the badge shows the same tier on both sides.
		if (curTier >= 5)
		{
			parentSkillPopup.SetMaxSkillTierSKillInfo(currentValue);

			// 배지 Sprite 지정.
			parentSkillPopup.Set_BadgeSprite(curTier, curTier);

			parentSkillPopup.Set_ButtonLabel(60002303);
		}
		else
		{
			// 다음 레벨.
			parentSkillPopup.SetUpgradeSkillInfo(needPoint, currentValue, nextValue);
			parentSkillPopup.Set_SkillPointLavel(needPoint.ToString());

			// 배지 Sprite 지정.
			parentSkillPopup.Set_BadgeSprite(curTier, curTier + 1);

			// The button text key for buying (tier 0) differs from the one for ranking up.
			parentSkillPopup.Set_ButtonLabel(curTier <= 0 ? 60002376 : 60002303);
		}

		parentSkillPopup.SetSkillPlayTime(skillPlayTime);
	}

	private void Set_SkillSprite()
	{
		parentSkillPopup.Set_PreviewSprite(skillPreViewPath);
	}

	// 선택 안 됐을 경우 처리 프로세스.
	public void SetNonSelectBtn()
	{
		selectedBackImg.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only skills not yet owned can blink. They blink when a preceding skill is owned, there are
	/// enough points and the level requirement is met.
	/// </summary>
	public void Refresh_Blink()
	{
		curDBPack = ItemDB.Get_CharacterDB();

		if (curDBPack.skillManager.dicSkillDataInfo.ContainsKey(GetSkillIdx()) == false)
		{
			if (Check_HavePrecedingSkill() == true &&
				Check_EnoughPoint() == true &&
				curDBPack.Get_Level() >= skillLevel)
			{
				Progress_SelectBlink();
			}
		}
	}

	// 스킬 포인트가 충분한지 체크.
	private bool Check_EnoughPoint()
	{
		CharacterDB charInfo = ItemDB.Get_CharacterDB();
		SkillDataInfo nowInfo = charInfo.skillManager.Get_SkillDataInfo(GetSkillIdx());

		SkillBuyPointData skillPointData = TableManager.GetInstance().GetSkillBuyPointData(GetSkillIdx());

		int needPoint = 0;
		// An unowned skill (tier 0) needs its buy price. Tier 5 leaves needPoint at 0, so the check passes for it.
		if (nowInfo.iSkillTier == 0)
		{
			needPoint = skillPointData.iBuyTrickPoint;
		}
		else if (nowInfo.iSkillTier == 1)
		{
			needPoint = skillPointData.iReinforce2TrickPoint;
		}
		// 2랭크 스킬 정보.
		else if (nowInfo.iSkillTier == 2) 
		{ 
			needPoint = skillPointData.iReinforce3TrickPoint;
		}
		// 3랭크 스킬 정보.
		else if (nowInfo.iSkillTier == 3) 
		{ 
			needPoint = skillPointData.iReinforce4TrickPoint;
		}
		// 4랭크 스킬 정보.
		else if (nowInfo.iSkillTier == 4) 
		{ 
			needPoint = skillPointData.iReinforce5TrickPoint;
		}

		return charInfo.iSkillPoint >= needPoint;
	}

	/// <summary>
	/// The tween starts only while the backdrop is hidden, so repeated calls do not restart the
	/// blink. SetSelectSkillBtn stops it again and forces alpha 1.
	/// </summary>
	private void Progress_SelectBlink()
	{
		// 활성화 되지 있지 않다면 활성화 후 깜빡임 처리 프로세스 진행.
		if (selectedBackImg.gameObject.activeSelf == false)
		{
			// 오브젝트 활성화
			selectedBackImg.gameObject.SetActive(true);

			// 깜빡임 스크립트 활성화
			selectedBackImg.GetComponent<TweenAlpha>().enabled = true;

			// 이펙트 복귀
			selectedBackImg.GetComponent<TweenAlpha>().ResetToBeginning();

			// 이펙트 시작.
			selectedBackImg.GetComponent<TweenAlpha>().PlayForward();
		}
	}

	public int GetSkillIdx()
	{
		return skillItemIDX;
	}

	public string GetPreViewName()
	{
		return skillPreViewPath;
	}

	public SkillCommand GetSkillCommand()
	{
		return this.command;
	}
		
	/// <summary>
	/// This depends on whether this skill is owned, not the preceding one.
	/// </summary>
	private Color GetPrecedingColor()
	{
		CharacterDB charInfo = ItemDB.Get_CharacterDB();
		bool haveSkill = charInfo.skillManager.Check_SkillHave(skillItemIDX);
		return haveSkill ? activeColor : deactiveColor;
	}

	// 선행스킬 보유 여부 확인.
	public bool Check_HavePrecedingSkill()
	{
		// 스킬이 요구되지 않은 경우 true.
		if(precedingSkills.Length <= 0)
		{
			return true;
		}

		CharacterDB charInfo = ItemDB.Get_CharacterDB();
		bool havePreceding = false;
		bool havePrevSkill = false;
		// No early break, so every line sprite gets recoloured. The result is true if at least one
		// entry is owned.
		for (int i = 0; i < precedingSkills.Length; i++)
		{
			havePrevSkill = charInfo.skillManager.Check_SkillHave(precedingSkills[i].skillID);

            // A line is lit only when both the preceding skill and this skill are owned.
            precedingSkills[i].lineSprite.color = havePrevSkill ? GetPrecedingColor() : deactiveColor;
			if (havePrevSkill == true)
			{
				havePreceding = true;
			}
		}

		return havePreceding;
	}
}
