using UnityEngine;

public class SkillLevelBlockCap : MonoBehaviour
{
	// 스킬을 오픈 가능한 레벨.
	[SerializeField] private int openLevel;

	/// <summary>
	/// The cover hides once the level reaches openLevel, e.g. openLevel 10 at level 10.
	/// </summary>
	public void Progress_LevelCap(int level)
	{
		// 오픈 레벨에 도달하면 가리개 비활성화.
		gameObject.SetActive( !CheckLevelCap(level));
	}

	private bool CheckLevelCap(int characterLv)
	{
		return (characterLv >= openLevel);
	}
}
