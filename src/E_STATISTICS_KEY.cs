/// <summary>
/// Explicitly numbered members are interleaved with implicit runs. Together they fill 500000001 to
/// 500000070 with no repeats.
/// </summary>
public enum E_STATISTICS_KEY
{
    NONE = 0,
    /// <summary>
    /// KEY_TASK_GYM and KEY_TASK_HOME take 500000002 and 500000003 by counting on.
    /// </summary>
    KEY_TASK_OFFICE = 500000001,
    KEY_TASK_GYM,
    KEY_TASK_HOME,
    KEY_SKILL_USE_TOTAL = 500000054,
    KEY_SKILL_SUCCES = 500000004,   // 스킬성공 횟수
    /// <summary>
    /// This is 500000005, so KEY_WGP_TOTAL at 500000006 follows it directly.
    /// </summary>
    KEY_SKILL_FAIL,     // 스킬 실패 횟수
    KEY_SKILL_LEAN = 500000045,       // 스킬 기울기 횟수
    KEY_SKILL_ENCHANT = 500000070,
    KEY_SKILL_ENCHANT_MAX = 500000046,

    KEY_WGP_TOTAL = 500000006,      // 월드그랑프리 전체
    KEY_WGP_WIN,        // 월드그랑프리 우승
    KEY_WGP_LOSE,       // 월드그랑프리 패배
    KEY_WGP_BOSS_CLEAR_COUNT = 500000062, //월드그랑프리 보스를 이긴 횟수

    /// <summary>
    /// The race and item runs count on from here to 500000022 at KEY_ITEM_SS_WEAR_OBTAIN. Inserting
    /// a member makes that last one 500000023, the same as KEY_CONSUM_OBTAIN, and C# accepts
    /// duplicate enum values without error.
    /// </summary>
    KEY_RACE_TOTAL = 500000009,     // RACE 전체
    KEY_RACE_1st,       // RACE 1등
    KEY_RACE_2nd,       // RACE 2등
    KEY_RACE_3rd,       // RACE 3등
    KEY_RACE_4th,       // RACE 4등
    KEY_RACE_Retier,    // RACE 재도전
    KEY_RACE_Drop,      // RACE 포기

    KEY_ITEM_EQUIP_OBTAIN,  // 장비장비획득
    KEY_ITEM_D_WEAR_OBTAIN,  // 의상장비 D급장비획득
    KEY_ITEM_C_WEAR_OBTAIN,  // 의상장비 C급장비획득
    KEY_ITEM_B_WEAR_OBTAIN,  // 의상장비 B급장비획득
    KEY_ITEM_A_WEAR_OBTAIN,  // 의상장비 A급장비획득
    KEY_ITEM_S_WEAR_OBTAIN,  // 의상장비 S급장비획득
    KEY_ITEM_SS_WEAR_OBTAIN, // 의상장비 SS급장비획득
    KEY_ITEM_D_BIKE_OBTAIN = 500000056,  // 프레임장비 D급장비획득
    KEY_ITEM_C_BIKE_OBTAIN = 500000057,  // 프레임장비 C급장비획득
    KEY_ITEM_B_BIKE_OBTAIN = 500000058,  // 프레임장비 B급장비획득
    KEY_ITEM_A_BIKE_OBTAIN = 500000059,  // 프레임장비 A급장비획득
    KEY_ITEM_S_BIKE_OBTAIN = 500000060,  // 프레임장비 S급장비획득
    KEY_ITEM_SS_BIKE_OBTAIN = 500000061, // 프레임장비 SS급장비획득
    KEY_ITEM_D_OBTAIN = 500000063,  // D급장비획득
    KEY_ITEM_C_OBTAIN = 500000064,  // C급장비획득
    KEY_ITEM_B_OBTAIN = 500000065,  // B급장비획득
    KEY_ITEM_A_OBTAIN = 500000066,  // A급장비획득
    KEY_ITEM_S_OBTAIN = 500000067,  // S급장비획득
    KEY_ITEM_SS_OBTAIN = 500000068,  // SS급장비획득
    KEY_ITEM_D_MAX_ENCHANT = 500000048,  // D급 최대까지 강화 획득
    KEY_ITEM_C_MAX_ENCHANT = 500000049,  // C급 최대까지 강화 획득
    KEY_ITEM_B_MAX_ENCHANT = 500000050,  // B급 최대까지 강화 획득
    KEY_ITEM_A_MAX_ENCHANT = 500000051,  // A급 최대까지 강화 획득
    KEY_ITEM_S_MAX_ENCHANT = 500000052,  // S급 최대까지 강화 획득
    KEY_ITEM_SS_MAX_ENCHANT = 500000053,  // SS급 최대까지 강화 획득
    KEY_ITEM_ENCHANT_MAX = 500000055,  // 강화 최대까지 강화 획득
    KEY_ITEM_SET_OBTAIN = 500000047,  // 세트장비 획득

    /// <summary>
    /// Runs 500000023 to 500000029, up to the explicit 500000030 of KEY_ENCHANT_SPEND.
    /// </summary>
    KEY_CONSUM_OBTAIN = 500000023,  // 소모품 획득
    KEY_CONSUM_USE,     // 소모품 사용
    KEY_ACTIVE_CONSUM_OBTAIN,   // 적극 소모품 획득
    KEY_ACTIVE_CONSUM_USE,      // 적극 소모품 사용
    KEY_PASSIVE_CONSUM_OBTAIN,   // 방관 소모품 획득
    KEY_PASSIVE_CONSUM_USE,      // 방관 소모품 사용

    KEY_ENCHANT_OBTAIN,             // 강화재료 획득
    KEY_ENCHANT_SPEND = 500000030,  // 강화재료 사용

    /// <summary>
    /// Gold and box keys count on to KEY_DAYIL_QUEST_COMPLETE at 500000044, just below
    /// KEY_SKILL_LEAN's explicit 500000045.
    /// </summary>
    KEY_GOLD_OBTAIN = 500000031,    // 골드 획득

    KEY_BOX_BRONZE_OBTAIN,          // 브론즈 보상 상자 획득
    KEY_BOX_SILVER_OBTAIN,          // 실버 보상 상자 획득
    KEY_BOX_GOLD_OBTAIN,            // 골드 보상 상자 획득
    KEY_BOX_CRYSTAL_OBTAIN,         // 크리스탈 보상 상자 획득
    KEY_BOX_DIAMOND_OBTAIN,         // 다이아몬드 보상 상자 획득
    KEY_BOX_TOTAL_OBTAIN,           // 총 보상 상자 획득
    KEY_BOX_BRONZE_OPEN,            // 브론즈 상자 열었다.
    KEY_BOX_SILVER_OPEN,            // 실버 상자 열었다.
    KEY_BOX_GOLD_OPEN,              // 골드 상자 열었다
    KEY_BOX_CRYSTAL_OPEN,           // 크리스탈 상자 열었다.
    KEY_BOX_DIAMOND_OPEN,           // 다이아몬드 상자 열었다.
    KEY_BOX_TOTAL_OPEN,             // 총 상자를 연 횟수

    KEY_DAYIL_QUEST_COMPLETE,       // 일일 퀘스트 완료

    KEY_SHOW_AD = 500000069,        // 광고보기
};
