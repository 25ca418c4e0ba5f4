/// <summary>
/// One raw row of the EnchantDisassembleData table, named after its columns. TableManager fills it
/// and TableItemEnchantDisassemleData turns it into the runtime row.
/// </summary>
public class ReadEnchantDisassembleData
{
    public int ReinforcePrice;
    public int DismantlePrice;
    public int StatAttributeKey;
    public int EnchantMaterialKey;
    public int DismantleItemObtain1;
    public int DismantleItemObtain2;
    public int DismantleItemObtain3;
    public int DismantleItemObtain4;
    public int DismantleItemObtain5;
    public int ReinforceMaterialNeed_2;
    public int ReinforceMaterialNeed_3;
    public int ReinforceMaterialNeed_4;
    public int ReinforceMaterialNeed_5;
    public int StatModifier2;
    public int StatModifier3;
    public int StatModifier4;
    public int StatModifier5;
}
