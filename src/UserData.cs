using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 유저 데이터 관리
/// </summary>
[Serializable]
public class UserData
{
	#region ===========> Property

	private string UID;
	private string userName;
	private string mailAddress;

	/// <summary> 언어 </summary>
	[System.Runtime.Serialization.OptionalFieldAttribute]
    private ELANGUAGE language;
	/// <summary> 그래픽 퀄리티 </summary>
	[System.Runtime.Serialization.OptionalFieldAttribute]
	private int graphicQuality = 1;
	/// <summary> 사운드 볼륨 </summary>
	[System.Runtime.Serialization.OptionalFieldAttribute]
	private float soundVolume = 1.0f;
	/// <summary> 튜토리얼 버전키 넘버 </summary>
	[System.Runtime.Serialization.OptionalFieldAttribute(VersionAdded = 3)]
	private int tutorialVersionKey = -1;
	/// <summary> 튜토리얼이나 초보코치 과제제출 집계 </summary>
	[System.Runtime.Serialization.OptionalFieldAttribute(VersionAdded = 4)]
	private int taskCount = 0;

	/// <summary> 전일에 플레이했던 캐릭터 ID </summary>
	private int recentlyPlayCharacterID;
	/// <summary> 오픈한 캐릭터들 </summary>
	private Dictionary<int, CharacterDB> openCharacter = new Dictionary<int, CharacterDB>();

	/// <summary> 캐릭터 30분 적용을 위한 시간 </summary>
    [System.Runtime.Serialization.OptionalFieldAttribute(VersionAdded = 3)] 
    public DateTime nextCharacterTime = DateTime.MinValue;

    [System.Runtime.Serialization.OptionalFieldAttribute(VersionAdded = 5)]
    public bool firstWorldGrandPrix = true;

    [System.Runtime.Serialization.OptionalFieldAttribute(VersionAdded = 5)]
    public bool firstFreeMode = true;

	/// <summary> 가지고 있는 전체 캐릭터 </summary>
	public Dictionary<int, CharacterDB> allCharacter = new Dictionary<int, CharacterDB>();

	/// <summary>
	/// Unlock waits in minutes: 1440 is 24 hours for the second character, 2880 is 48 hours for the
	/// third.
	/// </summary>
	private const int secondCharacter = 1440;
	private const int thirdCharacter = 2880;

	#endregion

	#region ===========> Default

	public UserData() { }

	/// <summary>
	/// Runs before stored values are read back, so saves written before these fields existed load
	/// with no unlock time and a zero task count instead of skipping these resets.
	/// </summary>
	[System.Runtime.Serialization.OnDeserializingAttribute]
	private void SetOptionalFieldDefaults(System.Runtime.Serialization.StreamingContext sc)
	{
		this.nextCharacterTime = DateTime.MinValue;
		this.taskCount = 0;
	}	

	#endregion

	#region ===========> 캐릭터

	/// <summary>
	/// 최근 플레이 했던 캐릭터 여부 확인
	/// </summary>
	public bool Check_HaveRecentlyPlayCharacter()
	{
		if (recentlyPlayCharacterID == 0)
			return false;

		return true;
	}

	/// <summary>
	/// 오픈한 캐릭터 수
	/// </summary>
	public int Get_HaveCharacterCount()
	{
		return openCharacter.Count;
	}

	/// <summary>
	/// 오픈 캐릭터 추가
	/// </summary>
	public void Progress_AddOpenCharacter(CharacterDB character)
	{
		// Duplicates are ignored, so re-adding an owned character never restarts the unlock timer.
		if (openCharacter.ContainsKey(character.bodyID) == true)
			return;

		openCharacter.Add(character.bodyID, character);

		// After the tutorial, each new character restarts the wait from now.
		if (Check_TutorialFinished())
		    this.nextCharacterTime = DateTime.Now;
	}

	/// <summary>
	/// 캐릭터 오픈 전체
	/// </summary>
	public void Progress_OpenAllCharacter()
	{
		// Adds only the missing characters and leaves the unlock timer unchanged.
		if (openCharacter.ContainsKey(ItemDB.dBPackDevito.bodyID) == false)
			openCharacter.Add(ItemDB.dBPackDevito.bodyID, ItemDB.dBPackDevito);
		if (openCharacter.ContainsKey(ItemDB.dBPackSteve.bodyID) == false)
			openCharacter.Add(ItemDB.dBPackSteve.bodyID, ItemDB.dBPackSteve);
		if (openCharacter.ContainsKey(ItemDB.dBPackMarie.bodyID) == false)
			openCharacter.Add(ItemDB.dBPackMarie.bodyID, ItemDB.dBPackMarie);
	}


	/// <summary>
	/// 다음 캐릭터 해급까지 남은 시간
	/// </summary>
	public string Get_LeftNextCharacterSelectTime()
	{
		TimeSpan left;
		float hours, minutes;
		string time;

		// With 0 or 1 characters open the wait is 1440 minutes, otherwise 2880.
		int nextTime = (openCharacter.Count <= 1) ? secondCharacter : thirdCharacter;

		if (!this.Check_TutorialFinished())
		{
			// Before the tutorial ends the clock has not started, so the full wait is shown, e.g.
			// 1440 gives "24:00:00" and 2880 gives "48:00:00".
			DateTime unlockTime = DateTime.Now.AddMinutes(nextTime);

			left = unlockTime - DateTime.Now;

			hours = (float)left.TotalHours % (24 * 240);
			minutes = (float)left.TotalMinutes % (60);

			time = hours.ToString("00") + ":" + minutes.ToString("00") + ":00";
		}
		else
		{
			// Counts down from the stored start; days are folded into hours, so 1 day 6 hours
			// shows as "30:…".
			left = this.nextCharacterTime.AddMinutes(nextTime) - DateTime.Now;

			int days = left.Days;
			hours = (left.Hours + (days * 24));
			minutes = left.Minutes;
			float seconds = left.Seconds;

			time = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
		}		

		return (time);
	}


	/// <summary>
	/// 다음 캐릭터 해급 시간 설정
	/// 이벤트 콜을 위해 분단위 설정 하도록 함
	/// </summary>
	/// <param name="value"> 분 단위 </param>
	public void Set_CharacterTime(int value)
	{
		// Shifts the unlock start by the given minutes; a negative value brings the unlock nearer.
		this.nextCharacterTime = this.nextCharacterTime.AddMinutes(value);
	}

	/// <summary>
	/// 다음 캐릭터 해금 가능
	/// </summary>
	public bool Check_CanGetCharacter()
	{
		// No more than three characters can be unlocked this way.
		if (openCharacter.Count >= 3)
			return false;

		int nextTime = (openCharacter.Count <= 1) ? secondCharacter : thirdCharacter;

		//튜토리얼 완료시 에만 가능
		return this.Check_TutorialFinished() && this.nextCharacterTime.AddMinutes(nextTime) <= DateTime.Now;
	}

	/// <summary>
	/// 튜토리얼 완료
	/// </summary>
	public bool Check_TutorialFinished()
	{
		// Compares numeric enum values, so any key at or past END counts as finished.
		return tutorialVersionKey >= (int)ETUTORIAL_VERSION.END;
	}

	/// <summary>
	/// 경기까지 튜토리얼 완료
	/// </summary>
	public bool Check_TutoFinishedRace()
	{
		return tutorialVersionKey >= (int)ETUTORIAL_VERSION.EQUIPMENT;
	}

	/// <summary>
	/// 캐릭터 선택까지 튜토리얼 완료
	/// </summary>
	public bool Check_TutoFinishedCharacterSelect()
	{
		return tutorialVersionKey >= (int)ETUTORIAL_VERSION.CHARACTER_CHANGE;
	}

	public bool Check_TutoFinishedHome()
	{
		return tutorialVersionKey >= (int)ETUTORIAL_VERSION.INFORMATION;
	}

	/// <summary>
	/// 어디까지 튜토리얼 최신화 되어있나
	/// </summary>
	public int Get_TutorialVersionKey()
	{
		return tutorialVersionKey;
	}

	/// <summary>
	/// 튜토리얼 버전 키 설정
	/// </summary>
	public void Set_TutorialVersionKey(int tutoVersionKey)
	{
		// The key only moves forward; equal or lower values are ignored. Reaching exactly END
		// starts the unlock clock.
		if (tutorialVersionKey < tutoVersionKey)
		{
			if (tutoVersionKey == (int)ETUTORIAL_VERSION.END)
			{
				this.nextCharacterTime = DateTime.Now;
			}

			tutorialVersionKey = tutoVersionKey;
		}
	}

	#endregion

	#region ===========> 과제

	/// <summary>
	/// 초기화 
	/// </summary>
	public void Init_TutoTaskCount()
	{
		this.taskCount = 0;
	}

	/// <summary>
	/// 튜토리얼 끝난 후, 수행 카운트 추가
	/// </summary>
	public void Progress_AddTutorialCount()
	{
		this.taskCount++;
	}

	/// <summary>
	/// 튜토리얼 완료됬나?
	/// </summary>
	public bool Check_TutoTaskFinish()
	{
		// Finished once two tasks have been submitted.
		return this.taskCount >= 2;
	}

	#endregion

	#region ===========> 그래픽

	/// <summary>
	/// 퀄리티 넘버 반환
	/// </summary>
	/// <returns>0 ~ 2</returns>
	public int Get_GraphicQuality()
	{
		return graphicQuality;
	}

	/// <summary>
	/// Quality
	/// </summary>
	public void Refresh_Quality()
	{
		// Passing true also applies expensive changes such as anti-aliasing.
		QualitySettings.SetQualityLevel(this.graphicQuality, true);
	}

	/// <summary>
	/// 그래픽 퀄리티 낮춤
	/// </summary>
	public void Progress_QualityDown()
	{
		// Keeps the level within 0 to 2.
		this.graphicQuality--;

		if (this.graphicQuality <= 0)
			this.graphicQuality = 0;
	}

	/// <summary>
	/// 그래픽 퀄리티 높힘
	/// </summary>
	public void Progress_QualityUp()
	{
		this.graphicQuality++;

		if (this.graphicQuality >= 3)
			this.graphicQuality = 2;
	}

	#endregion

	#region ===========> 사운드

	public void Refresh_Sound()
	{
		AudioListener.volume = this.soundVolume;
	}

	public float Get_SoundVolume()
	{
		return this.soundVolume;
	}

	public void Progress_Mute()
	{
		this.soundVolume = 0.0f;
		AudioListener.volume = this.soundVolume;
	}

	public void Progress_UnMute()
	{
		this.soundVolume = 1.0f;
		AudioListener.volume = this.soundVolume;
	}

	#endregion

	#region ===========> 언어 변경

	public ELANGUAGE Get_Language()
	{
		return this.language;
	}

	public bool Check_Language(ELANGUAGE check)
	{
		return this.language == check;
	}

	public void Set_Language(ELANGUAGE value)
	{
		this.language = value;

		ItemDB.Progress_Save();
    }

	public void Progress_NextLanguage()
	{
		// Wraps from the last language back to the first; Set_Language saves the profile.
		int iCurrent = (int)this.language + 1;

		if (iCurrent > (int)ELANGUAGE.THText)
		{
			iCurrent = (int)ELANGUAGE.ENText;
		}

		Set_Language((ELANGUAGE)iCurrent);
	}

	public void Progress_PrevLanguage()
	{
		int iCurrent = (int)this.language - 1;

		// Stepping back from the first language wraps to the last.
		if (iCurrent <= (int)ELANGUAGE.NONE)
		{
			iCurrent = (int)ELANGUAGE.THText;
		}

		Set_Language((ELANGUAGE)iCurrent);
		ItemDB.Progress_Save();
	}

	#endregion

	#region ===========> Character

	/// <summary>
	/// 캐릭터 보유 갯수 체크
	/// </summary>
	public bool Check_HaveCharacter()
	{
		return this.openCharacter.Count >= 1;
	}

	/// <summary>
	/// 특정 캐릭터 보유 체크
	/// </summary>
	public bool Check_HaveCharacter(KEY_CHARACTER_LIST character)
	{
		return this.openCharacter.ContainsKey((int)character);
	}

	public int Get_OpenCharacterCount()
	{
		return this.openCharacter.Count;
	}

	public KEY_CHARACTER_LIST Get_PlayCharacterEnum()
	{
		if (this.recentlyPlayCharacterID == 0)
			return KEY_CHARACTER_LIST.NONE;
		else
		{
			// Only these three body IDs map to a character; any other stored ID yields NONE.
			switch (this.recentlyPlayCharacterID)
			{
				case 21010001: return KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE;
				case 21010002: return KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO;
				case 21020001: return KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE;
				default: return KEY_CHARACTER_LIST.NONE;
			}
		}

	}

	public CharacterDB Get_CharacterDB(int key)
	{
		// Throws KeyNotFoundException when the key is not in allCharacter.
		return this.allCharacter[key];
	}

	public void Set_SelectCharacter(CharacterDB character)
	{
		this.recentlyPlayCharacterID = character.bodyID;
	}

	public void Set_SelectCharacter(KEY_CHARACTER_LIST character)
	{
		this.recentlyPlayCharacterID = (int)character;
	}

	#endregion
}
