/// <summary>
/// Immutable per-enchant-level entry: the material needed to reinforce, the material obtained on
/// disassembly, and a stat modifier.
/// </summary>
public class ReinforceDisassembleInfo
{
    public readonly int needMaterial;
    public readonly int obtainMaterial;
    public readonly int statModifier;

    public ReinforceDisassembleInfo(int tNeedMaterial, int tObtainMaterial, int tStatModifier)
    {
        needMaterial = tNeedMaterial;
        obtainMaterial = tObtainMaterial;
        statModifier = tStatModifier;
    }

}
