using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queue of reserved home tasks. Progress_TaskRun runs them one at a time, and their shown
/// positions are 1-based.
/// </summary>
public class TaskReservationSystem
{
    /// <summary>
    /// 예약된 항목 체크용 변수
    /// </summary>
    private bool running = false;
    private List<HomeMenuBT> reservationTask = new List<HomeMenuBT>();

    /// <summary>
    /// Each access returns a new enumerator, so every coroutine started from it runs its own loop.
    /// </summary>
    public IEnumerator Task { get { return Progress_TaskRun(); } }

    /// <summary>
    /// The screen stays locked and running stays true from the first iteration until the queue
    /// empties.
    /// </summary>
    public IEnumerator Progress_TaskRun()
    {
        // 캐릭터가 일을 하는 경우 멈춰있기
        yield return new WaitUntil(() => HomeScene.Instance.Check_CharacterIsWorking() == false);

        // 루프문 이용 예약 목록이 0이 될때까지 반복
        while(true)
        {
            // 홈씬 화면 잠금
            HomeScene.Instance.ScreenLock = true;
            // 예약 가능 상태 체크
            running = true;
            // 예약 완료
            if (Check_ScheduleICountIsZero())
            {
                break;
            }

            // 룸이 맞지 않는 곳에 예약해둔 경우
            if (HomeScene.Instance.Check_Room(Get_ScheduledTask(0).Get_TaskData().Get_Room()) == false)
            {
                // 배치되어 있는 룸의 위치로 회전
                HomeScene.Instance.Progress_SpinningHome(Get_ScheduledTask(0).Get_TaskData().Get_Room());
            }
            
            // 캐릭터가 회전이 안끝나 상호작용하지 않는 경우 기다리기
            yield return new WaitUntil(() => HomeScene.Instance.Check_CharacterIsWorking() == false);
            // 다음 루프 진행 전 0.4초의 텀
            yield return new WaitForSeconds(0.4f);
            // 예약 완료
            if (Check_ScheduleICountIsZero())
            {
                // Checked again because the reservations may have been cleared during the waits
                // above.
                break;
            }
            // 첫번째 예약 가져오기
            HomeTaskInfo task = Get_ScheduledTask(0);

            // 캐릭터의 상호작용 처리
            HomeScene.Instance.Progress_TaskStart(task);
            // 예약됨 텍스트 표시 제거 및 체크 제거
            HomeScene.Instance.Progress_ReservationDone();

            // 캐릭터가 해당 상호작용을 하기 위한 이동이 끝날 때 까지 대기
            yield return new WaitUntil(() => HomeScene.Instance.Check_CharacterTaskMovingFinish() == false);

            // 해당 버튼 작업시간 게이지 작동
            task.myBt.Progress_StartTaskProgressCircle();
            // 해당 버튼 정보 초기화
            task.Refresh_Button();

            // 작업을 시작한 해당 예약 리스트에서 지우기
            Set_ScheduleRemoveFromList(task, 0);
            // 예약 리스트 첫번째를 지웠기에 다시 1 ~ N번까지 초기화
            Progress_RefreshCount();

            // 캐릭터의 작업이 끝날 때 까지 대기
            yield return new WaitUntil(() => HomeScene.Instance.Check_CharacterIsWorking() == false);
            HomeScene.Instance.Progress_AddTutoTaskCount();
            // 다음 루프 진행 전 0.8초의 텀
            yield return new WaitForSeconds(0.8f);
        }
        HomeScene.Instance.ScreenLock = false;
        running = false;
    }
   
    /// <summary>
    /// Removes by index, not by task. An empty list is left alone, but the index must be below
    /// Count.
    /// </summary>
    public void Set_ScheduleRemoveFromList(HomeTaskInfo task, int buttonIndex)
    {
        if (reservationTask.Count >= 1)
        {
            reservationTask.RemoveAt(buttonIndex);
        }
    }
    private HomeTaskInfo Get_ScheduledTask(int i)
    {
        // Returns null on an empty list. i must be below Count.
        if (reservationTask.Count <= 0)
        {
            return null;
        }
        if (reservationTask.Contains(reservationTask[i]))
        {
            return reservationTask[i].Get_TaskInfo();
        }
        else
        {
            return null;
        }
    }
    public bool Check_ScheduleICountIsZero()
    {
        return Get_ScheduledCount() <= 0;
    }
    public int Get_ScheduledCount()
    {
        return reservationTask.Count;
    }
    public void ReservationClear()
    {
        reservationTask.Clear();
    }

    private void Progress_RefreshCount()
    {
        for (int i = 0; i < reservationTask.Count; i++)
        {
            // Positions are renumbered 1 to N after the head is removed.
            reservationTask[i].ReservationTask(i + 1);
        }
    }
    public void Progress_TaskReservation(HomeMenuBT taskButtonInfo)
    {
        // 이미 예약했을 경우
        if (reservationTask.Contains(taskButtonInfo))
        {
            // 튜토리얼 끝내기전엔 예약 해제 못하게 막기
            if (!ItemDB.Check_TutorialFinished_All())
            {
                // Reservations cannot be cancelled until the whole tutorial is finished.
                return;
            }
            // 예약작업에서 선택한 항목 지우기
            reservationTask.Remove(taskButtonInfo);
            // 예약 해제된 항목 정보로 초기화
            taskButtonInfo.UnreservationTask();
            // 예약 해제 될때 반투명 에니메이션 등 예약 해제로 인한 VFX 출력
            HomeScene.Instance.Progress_TaskUnReservationEffect();

            // 예약을 해제하면 예약된 항목의 순서도 바뀌기 때문에 현재 예약된 모든 항목의 순서를 갱신
            for (int i = 0; i < reservationTask.Count; i++)
            {
                // 예약 순서를 1 ~ N번째 순으로 연결
                reservationTask[i].ReservationTask(i + 1);
            }
        }
        // 예약하지 않았을 경우
        else
        {
            // 행동력이 없을 겸우
            if (taskButtonInfo.Get_TaskInfo().Get_Count() <= 0)
            {
                // A task with no count left opens the refill popup instead of being reserved.
                HomeScene.Instance.Progress_TaskReFillPopup(taskButtonInfo);
                return;
            }
            // 현재 예약 AP 보다 작을 경우
            if (ItemDB.Get_CharacterDB().Get_FinalAP() - HomeScene.Instance.actionReservationPoint <= 0)
            {
                // Reserving needs more final AP than is already reserved; with 5 AP and 5
                // reserved, for example, the request is refused.
                HomeScene.Instance.Progress_APFillPopup();
                return;
            }
            // 예약 처리 될 때 반투명 에니메이션 등 예약으로 인한 VFX 출력
            HomeScene.Instance.Progress_TaskReservationEffect();
            // 예약 항목에 추가
            reservationTask.Add(taskButtonInfo);
            // 해당 버튼 UI를 예약으로표기
            taskButtonInfo.ReservationTask(reservationTask.Count);
        }
    }
    public bool Check_IsRunning()
    {
        return running;
    }
}
