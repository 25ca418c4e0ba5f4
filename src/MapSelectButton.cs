/*
 * Drives one stage-select button. Set_StageButtonState puts the same Off or Lock sprite name on
 * the sprite and all three UIButton states, and turns off the collider, toggle highlight and label
 * when locked, so a locked button takes no clicks. The two-argument overload then repaints the
 * stars.
 */
using UnityEngine;

public class MapSelectButton : MonoBehaviour
{
    [SerializeField, Header("현재 오브젝트에서 설정")] private UISprite buttonSprite;
    [SerializeField] private BoxCollider boxCollder;
    [SerializeField] private UIToggle toggle;

    [SerializeField, Header("스테이지 인덱스 라벨 설정")] private UILabel stageLabel;

    [SerializeField, Header("별들 설정")] private UISprite[] stars;

    public void CallClick()
    {
        GetComponent<UIButton>().CallClick();
    }


    public void Set_StageButtonState(bool unlock)
    {
        buttonSprite.spriteName = $"Image_Stage_Toggle_{(unlock ? "Off" : "Lock")}";

        var uiButton = buttonSprite.GetComponent<UIButton>();
        uiButton.normalSprite = $"Image_Stage_Toggle_{(unlock ? "Off" : "Lock")}";
        uiButton.hoverSprite = $"Image_Stage_Toggle_{(unlock ? "Off" : "Lock")}";
        uiButton.pressedSprite = $"Image_Stage_Toggle_{(unlock ? "Off" : "Lock")}";
        boxCollder.enabled = unlock;

        toggle.activeSprite.enabled = unlock;
        stageLabel.enabled = unlock;
    }

    public void Set_StageButtonState(bool unlock, int clearRank)
    {
        Set_StageButtonState(unlock);
        Refresh_Star(clearRank);
    }

    public void Set_Toggle(bool check)
    {
        toggle.Set(check, true);
    }

    private void Refresh_Star(int clearRank)
    {
        int spriteKey = 2;
        for (int i = 0; i < stars.Length; i++)
        {
            // Stars below clearRank get sprite 1 and the rest get sprite 2. With three stars and
            // clearRank 2, stars 0 and 1 use Icon_Racing_Star_1 and star 2 uses
            // Icon_Racing_Star_2.
            spriteKey = i < clearRank ? 1 : 2;
            stars[i].spriteName = $"Icon_Racing_Star_{spriteKey}";
        }
    }
}
