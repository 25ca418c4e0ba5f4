/// <summary>
/// One row of the character task table. The trailing comments show sample values from that table.
/// </summary>
public class CharacterTaskData
{
    public int iTaskID; // 동네 자전거 점검
    public int iCharacterType; // A) Steve // 캐릭터 코드
    public int iTaskTpye; // A 계열 // 집이냐 거리냐
    public int iTaskLocation; // TF 계열 // 이벤트 발생 장소 코드
    public int iTaskNameTextID; // 3001330    // 주문이름
    public int iTier; // Rank.B // 주문 등급
    public int iTaskDescriptionTextID; // 1001340   // 주문 설명
    public int iAppearLv; // 캐릭터 레벨 조건
    public int iEnchantResourceIdx; // 크레딧 // 재화로 변경 조건 코드
    public int iEnchantResourceValue; // 0    // 보상 재화 변경 값
    public int iUseResourceID;  // 스테미나 // 재화 사용 코드
    public int iUseResourceVal; // 150  // 재화 사용 가격
    public int iProcessingTime; // 2  // 작업 도중의 대기 시간 (틱)
    public int iRewardCount;    // 재화 보상 갯수
    public int iRewardItemIdx1; // 캐릭터 적재 무게 강화 01.7  // 10700001 // 아이템 인덱스 1
    public int iRewardItemCount1;   // 1   // 보상 재화 아이템 갯수 1
    public int iRewardItemIdx2; // 캐릭터 적재 무게 강화 03.7  // 10700001 // 아이템 인덱스 2
    public int iRewardItemCount2;   // 6   // 보상 재화 아이템 갯수 2
    public int iRewardItemIdx3; // 10700001 // 아이템 인덱스 3
    public int iRewardItemCount3;   // 50 // 보상 재화 아이템 갯수 3
    public int iRewardItemIdx4; // 10700002 // 아이템 인덱스 4
    public int iRewardItemCount4; // 보상 재화 아이템 갯수 4

    public CharacterTaskData()
    {
    }

    /// <summary>
    /// True once the character level reaches iAppearLv; an equal level counts as met.
    /// </summary>
    public bool Check_TaskLevelLimit()
    {
        if (ItemDB.Get_CharacterLv() >= iAppearLv) {
            return true;
        } else {
            return false;
        }
    }
}
