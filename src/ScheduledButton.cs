/*
 * One slot button in the task scheduler. It holds a task and an index, shows the task's icon, and
 * forwards register and unregister clicks to the shared TaskScheduleUI. Set_TaskInfo sets both
 * task and index, while Set_ScheduleInfo changes only the task, so a slot filled by a shift keeps
 * its own index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScheduledButton : MonoBehaviour
{
	private int myIndex;
	private HomeTaskInfo taskInfo;
	private TaskScheduleUI taskScheduleUI;

	[SerializeField] private UIButton myButton;

	private void Start()
	{
		// Read in Start, so TaskScheduleUI.instance, which is set in Awake, must exist before any
		// click arrives.
		if (taskScheduleUI == null)
		{
			taskScheduleUI	= TaskScheduleUI.instance;
		}
	}

	public HomeTaskInfo Get_Task()
	{
		return taskInfo;
	}

	public int Get_ButtonIndex()
	{
		return myIndex;
	}

	public void Set_TaskInfo(HomeTaskInfo taskData, int Index)
	{
		myIndex			= Index;
		taskInfo		= taskData;

		// Falls back to a child UIButton when none is assigned in the inspector.
		if (myButton == null)
		{
			myButton	= GetComponentInChildren<UIButton>();
		}

		// A null task hides the button, as for empty slots.
		if (taskData == null)
		{
			myButton.gameObject.SetActive(false);

			myButton.normalSprite	= string.Empty;
			myButton.pressedSprite	= string.Empty;
			myButton.hoverSprite	= string.Empty;
		}
		else
		{
			myButton.gameObject.SetActive(true);

			// The collider, and so clicking, is enabled only when the task's level check passes.
			// MakePixelPerfect sizes the sprite to the new icon.
			myButton.GetComponent<BoxCollider>().enabled = taskData.Check_TaskLevel();
			myButton.GetComponent<UISprite>().spriteName = taskData.sIcon;
			myButton.GetComponent<UISprite>().MakePixelPerfect();

			myButton.normalSprite	= string.Empty;
			myButton.pressedSprite	= string.Empty;
			myButton.hoverSprite	= string.Empty;
		}
	}

	public void Set_ScheduleInfo(HomeTaskInfo taskData)
	{
		taskInfo		= taskData;

		if (myButton == null)
		{
			myButton	= GetComponentInChildren<UIButton>();
		}

		if (taskData == null)
		{
			myButton.gameObject.SetActive(false);

			myButton.normalSprite	= string.Empty;
			myButton.pressedSprite	= string.Empty;
			myButton.hoverSprite	= string.Empty;
		}
		else
		{
			myButton.gameObject.SetActive(true);

			myButton.GetComponent<BoxCollider>().enabled = taskData.Check_TaskLevel();
			myButton.GetComponent<UISprite>().spriteName = taskData.sIcon;
			myButton.GetComponent<UISprite>().MakePixelPerfect();

			myButton.normalSprite	= string.Empty;
			myButton.pressedSprite	= string.Empty;
			myButton.hoverSprite	= string.Empty;
		}
	}

	public void Button_UnRegist()
	{
		// Sends this slot's own index so the UI can shift the later slots up by one.
		taskScheduleUI.Set_RemoveSchedule(this, myIndex);
	}

	public void Button_Regist()
	{
		taskScheduleUI.Set_RegistrationSchedule(this);
	}
}
