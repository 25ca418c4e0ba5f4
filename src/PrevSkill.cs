using System;

/// <summary>
/// A skill that must be owned before this one, and the line drawn to it in the skill tree.
/// </summary>
[Serializable]
public struct PrevSkill
{
    public int skillID;
    public UISprite lineSprite;
}
