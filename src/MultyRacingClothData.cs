using UnityEngine;

public class MultyRacingClothData
{
    // 캐릭터 정보

    public int iIndex; // 캐릭터 인덱스
    /// <summary>
    /// Body ID is kept apart from the per-part paths.
    /// </summary>
    public int iBodyID; // 캐릭터 바디아이디
    /// <summary>
    /// Each part holds a model path and a matching Mat path; keep the pairs in step when adding
    /// parts.
    /// </summary>
    public string strHelmatPath; // 헬멧
    public string strHelmatMatPath;
    public string strJerseyPath; // 저지
    public string strJerseyMatPath;
    public string strPantsPath; // 팬츠
    public string strPantsMatPath;
    public string strGlovePath; // 장갑
    public string strGloveMatPath;
    public string strShosePath; // 신발
    public string strShoseMatPath;
    public string strSafePadPath; // 안전패드
    public string strSafePadMatPath;
    public string strFramePath; // 프레임
    public string strFrameMatPath;
    public string strSusPath; // 서스펜션
    public string strSusMatPath;
    public string strCrankPath; // 크랭크
    public string strCrankMatPath;
    public string strFrontWPath; // 앞바퀴 패치
    public string strFrontWMatPath;
    public string strRearWPath; // 뒷바퀴 패치
    public string strRearWMatPath;
    public string strSeatPath; // 안장 패치
    public string strSeatMatPath;


}
