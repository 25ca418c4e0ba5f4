/*
 * Keeps the home screen's queue of scheduled tasks, accepts a task only while a task slot is free
 * and the character's AP or gold covers the total committed cost, and runs the queue. apCost and
 * goldCost hold the resources committed by queued tasks; they grow on registration, shrink on
 * removal and are zeroed on reset. Set_RunSchedule starts Progress_ScheduleRun, which repeatedly
 * turns to the first task's room, starts it, drops it from the list and waits for the character.
 * Set_ScheduleCancel stops that coroutine and restores the screen. Awake publishes the static
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 홈화면의 과제 스케줄을 관리하는 매니저
/// </summary>
public class TaskScheduleManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened manager is the one reachable here.
    /// </summary>
    public static TaskScheduleManager instance;

    private IEnumerator scheduleCoroutine;

    [SerializeField] TaskScheduleUI taskUI;

    private CharacterDB curDBPack;

    private List<HomeTaskInfo> scheduleList = new List<HomeTaskInfo>();

    private int goldCost;
    private int apCost;

    private bool running = false;
    private bool pause = false;

    private void Awake()
    {
        Init_Script();
    }

    /// <summary>
    /// 스크립트 초기화
    /// </summary>
    private void Init_Script()
    {
        instance = this;
        curDBPack = ItemDB.Get_CharacterDB();
    }

    /// <summary>
    /// 스케줄 리스트를 초기화한다. UI의 리스트 또한 초기화된다.
    /// </summary>
    public void Init_ScheduleList()
    {
        // Resets both committed costs together with the list so that they stay consistent, and
        // then clears the UI list.
        goldCost = apCost = 0;
        scheduleList.Clear();
        scheduleList = new List<HomeTaskInfo>();

        taskUI.Set_ClearData();
    }

    /// <summary>
    /// 스케줄 된 과제의  수 확인
    /// </summary>
    /// <returns>스케줄 리스트의 길이</returns>
    public int Get_ScheduledCount()
    {
        return scheduleList.Count;
    }

    /// <summary>
    /// 스케줄 된 과제 쿼리
    /// </summary>
    /// <param name="i">과제의 인덱스</param>
    /// <returns>스케줄 리스트의 [i]</returns>
    private HomeTaskInfo Get_ScheduledTask(int i)
    {
        // An empty list gives null. For a valid index the element at i is returned.
        if (scheduleList.Count <= 0) return null;

        if (scheduleList.Contains(scheduleList[i]))
            return scheduleList[i];

        return null;
    }

    /// <summary>
    /// 스케줄 진행 여부 확인
    /// </summary>
    public bool Check_IsRunning()
    {
        return running;
    }

    /// <summary>
    /// 스케줄 일시정지 여부
    /// </summary>
    public bool Check_ScheduleIsPause()
    {
        return pause;
    }

    /// <summary>
    /// 스케줄이 0개인지 확인
    /// </summary>
    public bool Check_ScheduleICountIsZero()
    {
        if (Get_ScheduledCount() <= 0)
            return true;

        return false;
    }

    /// <summary>
    /// 이미 스케줄에 등록된 과제인지를 확인한다.
    /// </summary>
    public bool Check_Duplicate(HomeTaskInfo task)
    {
        for (int i = 0; i < Get_ScheduledCount(); i++)
        {
            // Entries are compared with ==, so the same task object counts as a duplicate.
            if (Get_ScheduledTask(i) == task)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 스케줄 등록이 가능한 상태인지 확인
    /// </summary>
    public bool Check_CanRegistration(HomeTaskInfo task)
    {
        if (task == null) return false;

        // The queue is full once its count reaches the character's task slot number.
        if (scheduleList.Count >= curDBPack.Get_TaskSlotNumber())
            return false;

        CharacterTaskData tData = TableManager.GetInstance().GetCharTaskData(task.Get_TaskUID());
        if (tData == null) return false;

        int costType = tData.iUseResourceID;

        // The new cost is added to what is already committed. For example, with apCost 30, a task
        // costing 20 and final AP 45, the 50 required exceeds 45, so registration fails. Tasks
        // using any other resource ID are never accepted.
        if (costType == (int)CONSUM_KEY.AP)
        {
            int reqAP = apCost + tData.iUseResourceVal;
            if (Check_Cost(curDBPack.Get_FinalAP(), reqAP))
            {
                return true;
            }
        }
        else if (costType == (int)CONSUM_KEY.GOLD)
        {
            int reqGold = goldCost + tData.iUseResourceVal;
            if (Check_Cost(curDBPack.Get_FinalGold(), reqGold))
            {
                return true;
            }
        }

        return false;
    }

    public bool Check_Cost(int point, int cost)
    {
        // An exact match is enough: 50 points cover a cost of 50.
        return point >= cost;
    }

    public void Set_SchedulePause(bool paused)
    {
        pause = paused;
    }

    /// <summary>
    /// UI - 중지 버튼
    /// 등록된 스케줄을 비우고 진행 중인 스케줄을 중지하는 버튼
    /// </summary>
    public void Set_ScheduleCancel()
    {
        goldCost = apCost = 0;

        // Costs are zeroed first, and Init_ScheduleList below clears the list and costs again, so
        // both end empty whatever this loop removes.
        for (int i = 0; i < Get_ScheduledCount(); i++)
        {
            Set_ScheduleRemoveFromList(Get_ScheduledTask(i));
        }

        Init_ScheduleList();

        // Stopping the coroutine skips its own cleanup, so the lines below reset the running flag,
        // unlock the screen and re-enable the current room's buttons.
        if (scheduleCoroutine != null)
            StopCoroutine(scheduleCoroutine);

        running = false;

        HomeScene.Instance.ScreenLock = false;
        HomeScene.Instance.EventButtonList(HomeScene.Instance.Get_Room(), true);
    }

    /// <summary>
    /// UI - 실행 버튼
    /// 스케줄을 실행한다
    /// </summary>
    public void Set_RunSchedule()
    {
        // The enumerator is kept so that Set_ScheduleCancel can stop this exact run; the popup
        // closes once it starts.
        scheduleCoroutine = Progress_ScheduleRun();
        StartCoroutine(scheduleCoroutine);

        Show_SchedulePopupActive(false);
    }

    /// <summary>
    /// 과제를 스케줄에 등록
    /// </summary>
    public void Set_ScheduleRegistration(HomeTaskInfo task)
    {
        // Set_AddCost repeats the same resource check before adding the cost. A rejected task
        // leaves the list and costs unchanged.
        if (Check_CanRegistration(task))
        {
            Set_AddCost(task);
            scheduleList.Add(task);
        }
        else
        {
            // Failed To Regist, Low Point;
        }
    }

    private void Set_AddCost(HomeTaskInfo task)
    {
        CharacterTaskData tData = TableManager.GetInstance().GetCharTaskData(task.Get_TaskUID());
        if (tData == null) return;

        int costType = tData.iUseResourceID;

        if (costType == (int)CONSUM_KEY.AP)
        {
            int reqAP = apCost + tData.iUseResourceVal;
            if (Check_Cost(curDBPack.Get_FinalAP(), reqAP))
            {
                apCost += tData.iUseResourceVal;
                return;
            }
        }
        else if (costType == (int)CONSUM_KEY.GOLD)
        {
            int reqGold = goldCost + tData.iUseResourceVal;
            if (Check_Cost(curDBPack.Get_FinalGold(), reqGold))
            {
                goldCost += tData.iUseResourceVal;
                return;
            }
        }
    }

    /// <summary>
    /// 스케줄 리스트의 IndexOf
    /// </summary>
    /// <param name="task">해당 과제</param>
    /// <returns>스케줄 리스트에서 해당 과제를 찾은 인덱스</returns>
    public int Get_ScheduleIndex(HomeTaskInfo task)
    {
        return scheduleList.IndexOf(task);
    }

    /// <summary>
    /// 스케줄 리스트의 RemoveAt
    /// </summary>
    /// <param name="task">해당 과제</param>
    public void Set_ScheduleRemoveFromList(HomeTaskInfo task)
    {
        int index = -1;
        // The task is found with ==. When it is not in the list, the method returns before
        // touching the costs.
        for (int i = 0; i < Get_ScheduledCount(); i++)
        {
            if (Get_ScheduledTask(i) == task)
            {
                index = i;
                break;
            }
        }

        if (index <= -1) return;

        // Subtracting the task's cost keeps apCost and goldCost equal to the total of the tasks
        // still queued.
        CharacterTaskData tData = TableManager.GetInstance().GetCharTaskData(task.Get_TaskUID());
        int costType = tData.iUseResourceID;

        if (costType == (int)CONSUM_KEY.AP)
        {
            apCost -= tData.iUseResourceVal;
        }
        else if (costType == (int)CONSUM_KEY.GOLD)
        {
            goldCost -= tData.iUseResourceVal;
        }

        scheduleList.RemoveAt(index);
    }

    /// <summary>
    /// 스케줄에 등록된 과제를 취소한다.
    /// </summary>
    public void Set_ScheduleRemoveFromList(HomeTaskInfo task, int buttonIndex)
    {
        // The run loop calls this with index 0 right after starting the first task, so committed
        // costs fall as tasks begin.
        CharacterTaskData tData = TableManager.GetInstance().GetCharTaskData(task.Get_TaskUID());
        int costType = tData.iUseResourceID;

        if (costType == (int)CONSUM_KEY.AP)
        {
            apCost -= tData.iUseResourceVal;
        }
        else if (costType == (int)CONSUM_KEY.GOLD)
        {
            goldCost -= tData.iUseResourceVal;
        }

        if (scheduleList.Count >= 1)
            scheduleList.RemoveAt(buttonIndex);
    }

    public IEnumerator Progress_ScheduleRun()
    {
        // Any work already in progress finishes before the first task is taken.
        yield return new WaitUntil(() => !HomeScene.Instance.Check_CharacterIsWorking());

        while (true)
        {
            // The running flag and screen lock are set on each pass; every break leads to the
            // cleanup after the loop.
            running = true;
            HomeScene.Instance.ScreenLock = true;

            if (Check_ScheduleICountIsZero()) break;
            // Buttons in all four rooms stay disabled while the schedule runs.
            HomeScene.Instance.EventButtonList(HOME_ROOM.STREET_ROOM, false);
            HomeScene.Instance.EventButtonList(HOME_ROOM.HOME_ROOM, false);
            HomeScene.Instance.EventButtonList(HOME_ROOM.GYM_ROOM, false);
            HomeScene.Instance.EventButtonList(HOME_ROOM.OFFICE_ROOM, false);
           
            // When the home is not already on the first task's room, it spins there. The wait
            // below then holds until the character is free.
            if (!HomeScene.Instance.Check_Room(Get_ScheduledTask(0).Get_TaskData().Get_Room()))
            {
                HomeScene.Instance.Progress_SpinningHome(Get_ScheduledTask(0).Get_TaskData().Get_Room());
            }

            yield return new WaitUntil(() => !HomeScene.Instance.Check_CharacterIsWorking());

            yield return new WaitForSeconds(1f);

            // The list is checked again because it may have been emptied during the waits above.
            if (Check_ScheduleICountIsZero()) break;

            HomeScene.Instance.Progress_TaskStart(Get_ScheduledTask(0));

            // The started task is removed at once, so the next pass finds the following task at
            // index 0.
            Set_ScheduleRemoveFromList(Get_ScheduledTask(0), 0);

            // A pause holds the loop even after the character is free; a two-second gap then
            // separates tasks.
            yield return new WaitUntil(() => !Check_ScheduleIsPause() && !HomeScene.Instance.Check_CharacterIsWorking());

            yield return new WaitForSeconds(2f);
        }

        // Runs only after the loop breaks on an empty list, restoring the flag, the lock and the
        // current room's buttons.
        running = false;
        HomeScene.Instance.ScreenLock = false;
        HomeScene.Instance.EventButtonList(HomeScene.Instance.Get_Room(), true);
    }



    /// <summary>
    /// UI - 등록 버튼
    /// 스케줄 등록을 실행하고 코스트를 계산하기 이해 UI를 변경한다
    /// </summary>
    public void Show_SchedulePopupActive(bool active)
    {
        taskUI.Show_SchedulePopupActive(active);

        if (active)
        {
            // Opening the popup clears the running flag and redraws both the available and
            // scheduled task lists.
            running = false;
            taskUI.Show_TaskList();
            taskUI.Show_ScheduledList();
        }
    }

    public void Button_CancelSchedule() { Set_ScheduleCancel(); }
    /// <summary>
    /// Closing and opening the popup both start from an empty schedule with zero committed cost.
    /// </summary>
    public void Button_CloseSchedulePopup() { Init_ScheduleList(); Show_SchedulePopupActive(false); }
    public void Button_ShowSchedulePopup() { Init_ScheduleList(); Show_SchedulePopupActive(true); }
}
