/*
 * Pairs a home-menu button's settings (unlock level, icon, label, button type, animation) with the
 * task record it runs. Count changes go to that task, then to the linked HomeMenuBT, and then into
 * the save. Resource cost lookups use the task's own index into the character task table and
 * return 0 when no task is attached.
 */
using System;
using UnityEngine;

[Serializable]
public class HomeTaskInfo
{
	public HomeTaskInfo()
	{
	}

	public HomeTaskInfo(int level, string iconName, string buttonName, HOME_BT_TYPE type, KEY_ANIM_LIST anim)
	{
		this.iAbleLevel = level;
		this.sIcon = iconName;
		this.sName = buttonName;
		this.eBtType = type;
		this.ePlayAnim = anim;
	}

	public int Get_TaskUID()
	{
		return this.Get_TaskData().iCurTaskID;
	}

	/// <summary>
	/// Looks up the CharacterTaskData row by the task's index and returns its resource ID; with no
	/// task attached it returns 0 before touching the table.
	/// </summary>
	public int Get_TaskUseResourceID()
	{
		if (this.Get_TaskData() == null)
		{
			return 0;
		}
		CharacterTaskData charTaskData = TableManager.GetInstance().GetCharTaskData(this.Get_TaskData().Get_TaskIdx());
		return charTaskData.iUseResourceID;
	}

	public int Get_TaskUseResourceVal()
	{
		if (this.Get_TaskData() == null)
		{
			return 0;
		}
		CharacterTaskData charTaskData = TableManager.GetInstance().GetCharTaskData(this.Get_TaskData().Get_TaskIdx());
		return charTaskData.iUseResourceVal;
	}

	public HOME_BT_TYPE Get_ButtonType()
	{
		return this.eBtType;
	}

	public bool Check_ButtonType(HOME_BT_TYPE type)
	{
		return this.eBtType == type;
	}

	public KEY_ANIM_LIST Get_CharacterAni()
	{
		return this.ePlayAnim;
	}

	public HOME_ROOM Get_Room()
	{
		return this.eRoom;
	}

	/// <summary>
	/// True only for the four *_REINFORCE button types.
	/// </summary>
	public bool Check_ReinforceButton()
	{
		return this.eBtType == HOME_BT_TYPE.GYM_REINFORCE || this.eBtType == HOME_BT_TYPE.HOME_REINFORCE || this.eBtType == HOME_BT_TYPE.STREET_REINFORCE || this.eBtType == HOME_BT_TYPE.OFFICE_REINFORCE;
	}

	/// <summary>
	/// Unlocked once the character level reaches iAbleLevel; e.g. iAbleLevel 5 passes at level 5
	/// and above, fails at 4.
	/// </summary>
	public bool Check_TaskLevel()
	{
		return ItemDB.Get_CharacterDB().Get_Level() >= this.iAbleLevel;
	}

	public TaskData Get_TaskData()
	{
		return this.taskInfo;
	}

	/// <summary>
	/// Writes the count into the task, refreshes the bound button's count display if one is set,
	/// then persists through ItemDB.Progress_Save.
	/// </summary>
	public void Set_CountChange(int amount)
	{
		this.taskInfo.Set_Count(amount);
		if (this.myBt != null)
		{
			this.myBt.Progress_RefreshTaskCounts();
		}
		ItemDB.Progress_Save();
	}

	public int Get_Count()
	{
		return this.taskInfo.Get_Count();
	}

	public void Refresh_Button()
	{
		if (this.myBt != null)
		{
			this.myBt.Progress_RefreshTaskCounts();
			this.myBt.Progress_RefreshGymCounts();
		}
	}

	public int iAbleLevel;

	public string sIcon;

	public string sName;

	public HOME_BT_TYPE eBtType;

	public KEY_ANIM_LIST ePlayAnim;

	public HOME_ROOM eRoom;

	public TaskData taskInfo;

	public int taskInfoIdx;

	/// <summary>
	/// Button showing this task; when null, both refresh paths skip it.
	/// </summary>
	public HomeMenuBT myBt;
}
