/*
 * Drives one reward slot of the 7-day attendance UI: it shows either a random box or a costume set
 * made of three sprites, and sets a marker for whether the reward was obtained. Init_BoxShow and
 * Init_SetShow each turn one of the two GameObjects on and the other off. Init_SetShow gets its
 * sprite names from Get_SetSpriteName and from the table manager's item look data for the
 * character DB. The three obtain methods drive the marker's TweenAlpha and UISprite alpha: hidden,
 * fully shown, or animating.
 */
using UnityEngine;

public class AttendanceItem : MonoBehaviour
{
    [SerializeField]
    [Header("7일차 할당 필드")]
    private UISprite setItemSprite;
    [SerializeField]
    private UISprite wearSetSprite;
    [SerializeField]
    private UISprite bikeSetSprite;

    [SerializeField]
    [Header("7일차 랜덤박스 또는 세트 아이템 필드")]
    private GameObject setItemObj;
    [SerializeField]
    private GameObject randBoxObj;

    [Header("획득 여부 처리 필드")]
    [SerializeField]
    private GameObject obtained;


    // 박스 그레이드 7인 경우
    public void Init_BoxShow()
    {
        // 박스 보이게 하기
        setItemObj.SetActive(false);
        randBoxObj.SetActive(true);
    }

    // 세트 아이템 보여주기
    public void Init_SetShow(int wearKey, int bikeKey)
    {
        // 박스 끄기
        setItemObj.SetActive(true);
        randBoxObj.SetActive(false);

        // MakePixelPerfect runs after each name change so the widget takes the new sprite's native
        // size.
        setItemSprite.spriteName = Get_SetSpriteName(wearKey);
        setItemSprite.MakePixelPerfect();

        wearSetSprite.spriteName = TableManager.GetInstance().GetItemLookOutData(wearKey).Get_IconPath(ItemDB.Get_CharacterDB());
        wearSetSprite.MakePixelPerfect();

        bikeSetSprite.spriteName = TableManager.GetInstance().GetItemLookOutData(bikeKey).Get_IconPath(ItemDB.Get_CharacterDB());
        bikeSetSprite.MakePixelPerfect();
    }

    public string Get_SetSpriteName(int wearKey)
    {
        string resultStr = string.Empty;
        // A wearKey not listed here leaves the suffix empty, but the name is still built with the
        // Costume_ prefix and the character name.
        switch (wearKey) {
            case 42010001:
                resultStr = "Gorilla";
                break;

            case 42010003:
                resultStr = "LeeSoRyong";
                break;

            case 42010004:
                resultStr = "Batman";
                break;
        }

        return string.Format("Costume_{0}_{1}", GlobalDataManager.Get_CharacterEnName(), resultStr);
    }

    // Attendance 획득하지 못했을 때
    public void Set_ObtainFalse()
    {
        // The tween is disabled first so it can't overwrite the alpha set on the next line.
        obtained.GetComponent<TweenAlpha>().enabled = false;
        obtained.GetComponent<UISprite>().alpha = 0f;
    }

    // Attendance 획득 했었을 때
    public void Set_Obtained()
    {
        obtained.GetComponent<TweenAlpha>().enabled = false;
        obtained.GetComponent<UISprite>().alpha = 1f;
    }

    // Attendance 획득 했을 때
    public void Set_ObtainStart()
    {
        // Only the tween is enabled; the alpha range it animates comes from the TweenAlpha
        // component's own settings.
        obtained.GetComponent<TweenAlpha>().enabled = true;
    }
}
