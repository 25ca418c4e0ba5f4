/*
 * Rider stat set used in a race: bike top speed, ZTH, runTopSpeed, jump power, max power and power
 * charge. It is built from level stat table rows, chosen per stat either by a character's total
 * stat table IDs or by an AI's indices, or it is given directly. Each looked-up row is itself an
 * InGameStatData, and only the one field that matches its stat is copied from it.
 */
using UnityEngine;

[System.Serializable]
// 테이블 개별 정보
public class InGameStatData
{
    public int iIndex;

    public float bikeTopSpeed;
    public float ZTH;
    // 현재 0~180 내구력을 지금 임시로 사용.
    public int runTopSpeed;
    public float jumpPower;
    public float maxPower;
    public float powerCharge;

    public InGameStatData()
    {

    }

    /// <summary>
    /// Looks up six rows, one per stat, and takes one field from each: for example bikeTopSpeed
    /// comes from the SPEED row, and ZTH comes from the ZEROTOHUNDRED row.
    /// </summary>
    public InGameStatData(CharacterDB dBPack)
    {
        InGameStatData speed = TableManager.GetInstance().GetLvInGameStatData( dBPack.Get_TotalStatTableID(CHAR_STAT.SPEED) );
        InGameStatData sixty = TableManager.GetInstance().GetLvInGameStatData(dBPack.Get_TotalStatTableID(CHAR_STAT.ZEROTOHUNDRED));
        InGameStatData durab = TableManager.GetInstance().GetLvInGameStatData(dBPack.Get_TotalStatTableID(CHAR_STAT.RUNSPEED));
        InGameStatData jump = TableManager.GetInstance().GetLvInGameStatData(dBPack.Get_TotalStatTableID(CHAR_STAT.JUMP));
        InGameStatData power = TableManager.GetInstance().GetLvInGameStatData(dBPack.Get_TotalStatTableID(CHAR_STAT.TOTALPOWER));
        InGameStatData booster = TableManager.GetInstance().GetLvInGameStatData(dBPack.Get_TotalStatTableID(CHAR_STAT.POWERCHARGE ));

        // A row the table does not return gives 0 for that stat.
        bikeTopSpeed = speed == null ? 0 : speed.bikeTopSpeed;
        ZTH = sixty == null ? 0 : sixty.ZTH;
        runTopSpeed = durab == null ? 0 : durab.runTopSpeed;
        jumpPower = jump == null ? 0 : jump.jumpPower;
        maxPower = power == null ? 0 : power.maxPower;
        powerCharge = booster == null ? 0 : booster.powerCharge;
    }

    /// <summary>
    /// Uses the same per-stat field selection as the character constructor, with the row indices
    /// taken from the AI data's fields.
    /// </summary>
    public InGameStatData(AIData aiData)
    {
        bikeTopSpeed = TableManager.GetInstance().GetLvInGameStatData(aiData.iSpeedIdx).bikeTopSpeed;
        ZTH = TableManager.GetInstance().GetLvInGameStatData(aiData.iZToHIdx).ZTH;
        runTopSpeed = TableManager.GetInstance().GetLvInGameStatData(aiData.runSpeedIndex).runTopSpeed;
        jumpPower = TableManager.GetInstance().GetLvInGameStatData(aiData.jumpIndex).jumpPower;
        maxPower = TableManager.GetInstance().GetLvInGameStatData(aiData.maxBoosterIndex).maxPower;
        powerCharge = TableManager.GetInstance().GetLvInGameStatData(aiData.boosterChargeIndex).powerCharge;
    }

    /// <summary>
    /// Copies values directly; the parameter names differ from the fields, so durability goes to
    /// runTopSpeed and handling goes to maxPower.
    /// </summary>
    public InGameStatData(float speed, float ZToHMax, int durability, float jump, float handling, float booster)
    {
        bikeTopSpeed = speed;
        ZTH = ZToHMax;
        runTopSpeed = durability;
        jumpPower = jump;
        maxPower = handling;
        powerCharge = booster;
    }

}
