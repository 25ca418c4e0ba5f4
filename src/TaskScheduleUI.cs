using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scheduler popup. Room lists show tasks you can pick, and scheduleButtonList shows the queued
/// ones.
/// </summary>
public class TaskScheduleUI : MonoBehaviour
{
	public static TaskScheduleUI instance;
	private TaskScheduleManager scheduleManager;
	[SerializeField] private UIButton progressButton;
	[SerializeField] private List<ScheduledButton> homeButtonList	= new List<ScheduledButton>();
	[SerializeField] private List<ScheduledButton> officeButtonList	= new List<ScheduledButton>();
	[SerializeField] private List<ScheduledButton> gymButtonList	= new List<ScheduledButton>();
	[SerializeField] private List<ScheduledButton> scheduleButtonList = new List<ScheduledButton>();

	private void Awake()
	{
		// Singleton for ScheduledButton; the last Awake wins.
		instance = this;
	}

	private void Start()
	{
		Init();
	}

	private void Init()
	{
		if (scheduleManager == null)
		{
			scheduleManager = TaskScheduleManager.instance;
		}
	}

	// 스케쥴러 UI 출력.
	public void Show_SchedulePopupActive(bool active)
	{
		this.gameObject.SetActive(active);
	}

	// 진행 버튼 작동.
	public void Show_ProgressButton()
	{
	}
		
	// 스케쥴 출력.
	public void Show_ScheduledList()
	{
		// Only clears the queued slots.
		Set_ClearData();
	}

	// 실행 예약 리스트 출력
	public void Show_TaskList()
	{
		Init_TaskData(homeButtonList, HOME_ROOM.HOME_ROOM);
		Init_TaskData(officeButtonList, HOME_ROOM.OFFICE_ROOM);
		Init_TaskData(gymButtonList, HOME_ROOM.GYM_ROOM);
	}

	// 정보 표시.
	public void Init_TaskData(List<ScheduledButton> buttonList, HOME_ROOM room)
	{
		Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicList = HomeScene.Instance.Get_CharacterButtonData().Get_ButtonListByRoomType(room);

		List<HOME_BT_TYPE> dicHomeType = new List<HOME_BT_TYPE>();
		foreach(KeyValuePair<HOME_BT_TYPE, HomeTaskInfo> data in dicList)
		{
			dicHomeType.Add(data.Key);
		}

		// Entry 0 is the room's reinforce button, which has no task: button i gets entry i + 1.
		for (int i = 0; i < dicHomeType.Count - 1; i++)
		{
			buttonList[i].Set_TaskInfo(dicList[dicHomeType[i + 1]], i);
		}
	}

	// 스케줄러 등록 해제.
	public void Set_RemoveSchedule(ScheduledButton button, int index)
	{
		// The manager is updated first, then the slots mirror it.
		scheduleManager.Set_ScheduleRemoveFromList(button.Get_Task(), index);

		// 작업 정보 해제.
		{
			// 해제후 정보를 한칸 땡김.
			HomeTaskInfo nextTask = null;
			// The removed slot is emptied first, so the final slot is cleared too.
			scheduleButtonList[index].Set_ScheduleInfo(null);
			// Shift left: each slot takes the next slot's task and the next is emptied. Removing
			// index 1 of [A,B,C] gives [A,C,empty].
			for(int i = index; i < scheduleButtonList.Count - 1; i++)
			{
				// 다음 스케줄 작업.
				nextTask = scheduleButtonList[i+1].Get_Task();
				// 현재 스케줄에 설정해준다.
				scheduleButtonList[i].Set_ScheduleInfo(nextTask);
				// 다음 스케줄의 작업은 null로 비운다.
				scheduleButtonList[i+1].Set_ScheduleInfo(null);
			}
		}
	}

	// 스케쥴 등록.
	public void Set_RegistrationSchedule(ScheduledButton button)
	{
		// 스케쥴된 목록 검색.
		if (scheduleManager.Check_CanRegistration(button.Get_Task()))
		{
			scheduleManager.Set_ScheduleRegistration(button.Get_Task());
			// The new task goes into the slot matching the manager's count after registration,
			// e.g. 3 queued goes to slot 2. A count of 0 or 1 both map to slot 0.
			int lastIndex = scheduleManager.Get_ScheduledCount() - 1;
			if (lastIndex <= 0)
				lastIndex = 0;
			scheduleButtonList[lastIndex].Set_TaskInfo(button.Get_Task(), lastIndex);
		}
		else
		{
			// 스케쥴러에 이미 등록중인 Task 오브젝트 정보.
		}
	}

	// 스케줄 정보 초기화.
	public void Set_ClearData()
	{
		foreach (ScheduledButton schedule in scheduleButtonList)
		{
			// Hides every slot and resets its index to 0.
			schedule.Set_TaskInfo(null, 0);
		}
	}

	// 실행.
	public void Button_RunSchedule()
	{
		scheduleManager.Set_RunSchedule();
	}
}
