/// <summary>
/// Plain data holder for a boss's look: a boss ID, a body ID, three icon strings, and a pair of
/// strings for each worn part (helmet, jersey, pants, glove, shoes, safe pad) and for each part
/// from strBFrame to strBSad. In each pair, the second string carries the _Texture suffix for that
/// part. The class has no methods, so the fields are set by whatever code creates it.
/// </summary>
public class BossLookoutInfoData
{
    // 보스 정보

    public int iBossID; // 보스 아이디
    public int iBodyID; // 겉 데이터 아이디
    public string strBossIconA; // 보스 아이콘 A
    public string strBossIconB; // 보스 아이콘 B
    public string strBossIconC; // 보스 아이콘 C
    public string strHelmat;
    public string strHelmat_Texture;
    public string strJersey;
    public string strJersey_Texture;
    public string strPants;
    public string strPants_Texture;
    public string strGlove;
    public string strGlove_Texture;
    public string strShoes;
    public string strShoes_Texture;
    public string strSafePad;
    public string strSafePad_Texture;
    public string strBFrame;
    public string strBFrame_Texture;
    public string strBSus;
    public string strBSus_Texture;
    public string strBGear;
    public string strBGear_Texture;
    public string strBFrontWheel; // 앞바퀴
    public string strBFrontWheel_Texture;
    public string strBRearWheel; // 뒷바퀴
    public string strBRearWheel_Texture;
    public string strBSad;
    public string strBSad_Texture;

}
