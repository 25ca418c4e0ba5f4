using System;

/// <summary>
/// Input sequence of a skill. The decimal digits of key are the arrows in order, e.g. 1221; a
/// struct, so a SkillBtn whose command was never set still has one (key 0).
/// </summary>
[Serializable]
public struct SkillCommand
{
    public int key;

    /// <summary>
    /// Number of inputs, the digit count of key (0 counts as one input, as PreviewCommand shows).
    /// </summary>
    public int length
    {
        get { return key.ToString().Length; }
    }
}
