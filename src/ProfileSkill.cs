/*
 * Shows one skill slot. If the character has skillKey, the icon becomes opaque and the badge is
 * named after the tier, so tier 2 gives Icon_Badge_2. Otherwise the icon is hidden by zero alpha
 * and the badge is left as it was.
 */
using UnityEngine;

public class ProfileSkill : MonoBehaviour {
    public int      skillKey;
    [SerializeField] UISprite skillSprite;
    [SerializeField] UISprite skillBadgeSprite;
    public void Refresh_SkillInfo ()
    {
        if (ItemDB.Get_CharacterDB ().skillManager.Check_SkillHave(skillKey))
        {
            int tier = ItemDB.Get_CharacterDB ().skillManager.Get_SkillTier (skillKey);
            skillSprite.alpha = 1f;
            skillBadgeSprite.spriteName = Get_BadgeName(tier);
        }
        else
        {
            skillSprite.alpha = 0F;
        }
    }
    string Get_BadgeName(int tier)
    {
        return string.Format ("Icon_Badge_{0}", tier);
    }
}
