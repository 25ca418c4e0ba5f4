using UnityEngine;

/// <summary>
/// A home-screen button: a street menu entry (race, reinforce) or a room task. It wraps one
/// HomeTaskInfo and shows its icon, name, daily count, reservation number and cool-down clock.
/// HomeMenuEvent is the click handler.
/// </summary>
public class HomeMenuBT : MonoBehaviour
{
    [SerializeField] private UISprite iconSprite;
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel countLabel;
    [SerializeField] private GameObject focusObj;
    [SerializeField] private GameObject tutoArrow;
    [SerializeField] private GameObject newMark;
    [SerializeField] private UILabel reservationLabel;
    [SerializeField] private UILabel clockLabel;
    [SerializeField] private UILabel gymStatLabel;

    private HomeTaskInfo taskInfo;
    private HomeScene parentScene;
    private CharacterBase homeCharacter;
    private int taskOrder;
    private bool focusState;
    private bool tutoBlock;
    private float clockEndTime = -1f;

    /// <summary>
    /// Selected look; HomeScene keeps at most one focused button per group.
    /// </summary>
    public bool FocusState
    {
        get { return focusState; }
        set
        {
            focusState = value;
            focusObj.SetActive(value);
        }
    }

    public HOME_BT_TYPE Get_ButtonType
    {
        get { return taskInfo.Get_ButtonType(); }
    }

    private void Update()
    {
        if (clockEndTime < 0f)
        {
            return;
        }
        float left = clockEndTime - Time.time;
        if (left <= 0f)
        {
            clockEndTime = -1f;
            clockLabel.gameObject.SetActive(false);
            return;
        }
        clockLabel.text = string.Format("{0:00}:{1:00}", (int)left / 60, (int)left % 60);
    }

    /// <summary>
    /// Binds the button to info; the button is named after its type, as the street buttons are.
    /// </summary>
    public void Init_HomeTaskInfo(HomeTaskInfo info)
    {
        name = info.sName;
        taskInfo = info;
        info.myBt = this;
        Init_HomeTaskFill(info);
    }

    /// <summary>
    /// Shows info without binding to it (the refill popup's before/after preview).
    /// </summary>
    public void Init_HomeTaskFill(HomeTaskInfo info)
    {
        iconSprite.spriteName = info.sIcon;
        nameLabel.text = info.sName;
        countLabel.text = info.Get_TaskData() == null ? string.Empty : string.Format("{0}/{1}", info.Get_Count(), info.Get_TaskData().maxCount);
    }

    public HomeTaskInfo Get_TaskInfo()
    {
        return taskInfo;
    }

    public bool Check_ButtonType(HOME_BT_TYPE type)
    {
        return taskInfo.Check_ButtonType(type);
    }

    /// <summary>
    /// False for buttons without a task (street and reinforce buttons).
    /// </summary>
    public bool Check_TaskUID(int uid)
    {
        return taskInfo.Get_TaskData() != null && taskInfo.Get_TaskUID() == uid;
    }

    public int Get_TaskUID()
    {
        return taskInfo.Get_TaskUID();
    }

    /// <summary>
    /// The task table's location, the sort key of a room's buttons; 0 until Set_TaskOrder.
    /// </summary>
    public int Get_TaskLocation()
    {
        return taskOrder;
    }

    public void Set_TaskOrder(int order)
    {
        taskOrder = order;
    }

    public void SetParentHomeScene(HomeScene scene)
    {
        parentScene = scene;
    }

    public void Set_HomeCharacter(CharacterBase character)
    {
        homeCharacter = character;
    }

    /// <summary>
    /// Click: focuses this button, then the race button opens the map select popup, the other
    /// street buttons open their door and send the character, and a task is queued for the
    /// character (refused while its cool-down runs). Ignored while the tutorial blocks the button;
    /// not the screen lock, which is on while queued tasks run and more may be queued.
    /// </summary>
    public void HomeMenuEvent()
    {
        if (tutoBlock)
        {
            return;
        }
        tutoArrow.SetActive(false);
        parentScene.SetSelectButton(this);

        if (taskInfo.Check_ButtonType(HOME_BT_TYPE.STREET_RACE))
        {
            parentScene.Progress_ShowRaceMapSelectPopup(this);
        }
        else if (taskInfo.Get_Room() == HOME_ROOM.STREET_ROOM)
        {
            Progress_NewActive(false);
            parentScene.Progress_SteetDoorOpen();
            DelegateEvent.NotifyPlayCharacterAnimation(gameObject, taskInfo.Get_CharacterAni());
        }
        else if (clockEndTime < 0f)
        {
            parentScene.Progress_TaskReservation(this);
        }
    }

    public void Progress_NewActive(bool active)
    {
        newMark.SetActive(active);
    }

    public void Progress_RefreshTaskCounts()
    {
        Init_HomeTaskFill(taskInfo);
    }

    /// <summary>
    /// Gym session progress is kept by the character's GymManager, which the button cannot reach;
    /// the count label is refreshed like any task's.
    /// </summary>
    public void Progress_RefreshGymCounts()
    {
        Progress_RefreshTaskCounts();
    }

    /// <summary>
    /// Shows "+1": a gym stat went up (every fifth session).
    /// </summary>
    public void Progress_GymStatupLabel()
    {
        gymStatLabel.text = "+1";
        gymStatLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts the cool-down clock for seconds (game time) and saves the cool-down with the task.
    /// </summary>
    public void Progress_StartClockAlarm(float seconds)
    {
        if (seconds <= 0f)
        {
            return;
        }
        clockEndTime = Time.time + seconds;
        clockLabel.gameObject.SetActive(true);
        if (taskInfo.Get_TaskData() != null)
        {
            ItemDB.Get_CharacterDB().Set_CoolTime(taskInfo.Get_TaskUID(), seconds);
        }
    }

    /// <summary>
    /// The queued task has started, so its queue number goes.
    /// </summary>
    public void Progress_StartTaskProgressCircle()
    {
        reservationLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the button's place (1..N) in the reservation queue.
    /// </summary>
    public void ReservationTask(int order)
    {
        reservationLabel.text = order.ToString();
        reservationLabel.gameObject.SetActive(true);
    }

    public void UnreservationTask()
    {
        reservationLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tutorial: points the arrow at this button and lets it be clicked.
    /// </summary>
    public void Progress_TutoActive()
    {
        tutoBlock = false;
        tutoArrow.SetActive(true);
    }

    /// <summary>
    /// Tutorial: the button ignores clicks until Progress_TutoEnd.
    /// </summary>
    public void Progress_TutoDisable()
    {
        tutoBlock = true;
    }

    public void Progress_TutoEnd()
    {
        tutoBlock = false;
        tutoArrow.SetActive(false);
    }
}
