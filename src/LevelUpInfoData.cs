/// <summary>
/// 레벨 업 경험치 테이블
/// </summary>
public class LevelUpInfoData
{ 
	public int iLv;							    //레벨
	/// <summary>
	/// HomePortrait divides by the next level's value to get progress through the current level.
	/// </summary>
	public int iLevelUpExp;						//해당 레벨 이상 부터 적용됨
    /// <summary>
    /// Subtracted from the character's total experience to get the experience earned within this
    /// level.
    /// </summary>
    public int iTotalExp;                       //해당 레벨 도달까지 경험치 합

    public int iGetHealthPoint;                 //이전 레벨에서 획득할 건강 포인트
    public int iTotalHealthPoint;               //총 건강 포인트
    public int iMaxHealthPoint;                 //건강 포인트 한계치

    public LevelUpInfoData prevLevelInfo;       //이전 레벨정보
    public LevelUpInfoData nextLevelInfo;       //다음 레벨 정보

    public int iGetTrickPoint;                  // 획득할 기술 포인트.
    public int iTotalTrickPoint;                // 누적 기술 포인트.

    /// <summary>
    /// The prev and next links stay null, and trick points stay 0, until they are set elsewhere.
    /// </summary>
    public LevelUpInfoData() {
        iLv = 0;
        iLevelUpExp = 0;
        iTotalExp = 0;
        iGetHealthPoint = 0;
        iTotalHealthPoint = 0;
        iMaxHealthPoint = 0;
    }
}
