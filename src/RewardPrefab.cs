using UnityEngine;

/// <summary>
/// Event_MoveFinish only hides this object and never destroys it.
/// </summary>
public class RewardPrefab : MonoBehaviour
{
	[Header("보상 정보 컴포넌트")]
	[SerializeField] private UISprite rewardSprite;
	[Header("보상 제어 컴포넌트")]
	[SerializeField] private TweenPosition tweenPosition;

	// 이동 끝 애니메이션 종료.
	public void Event_MoveFinish()
	{
		// 보상 외형 비활성화.
		gameObject.SetActive(false);
	}
}
