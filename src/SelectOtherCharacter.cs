/*
 * Opens the new character prompt: every character button is locked, the level text is chosen from
 * how many characters are open, and the skip control appears after a short delay. Pressing the
 * prompt's button hides the tutorial object and shows the select arrow on each character the user
 * doesn't own yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DownHillMasters;
public class SelectOtherCharacter : MonoBehaviour
{
    [SerializeField]
    [Header("캐릭터 선택 제어 위한 필드")]
    CharacterInfo[] characterInfos;
    [SerializeField]
    [Header("튜토리얼 오브젝트 설정")]
    GameObject tutoObj;

    [SerializeField]
    UILabel newCharacterLevel;

    [SerializeField]
    BoxCollider buttonCollider;

    [SerializeField]
    GameObject skipObj;

    public void Init_SelectNewCharacter()
    {
        // 다른 캐릭터 못 누르게 막는 처리
        for (int i = 0; i < characterInfos.Length; i++)
        {
            characterInfos[i].Init_AlreadtOwnCharacterSelect();
        }

        // An open count of exactly 1 picks the first text key; any other count, including 0, picks
        // the second.
        int openCount = ItemDB.Get_UserData().Get_OpenCharacterCount();
        if(openCount == 1)
        {
            newCharacterLevel.TextKey = 60002378;
        }
        else
        {
            newCharacterLevel.TextKey = 60002379;
        }

        
        gameObject.SetActive(true);
        tutoObj.SetActive(true);
        buttonCollider.enabled = false;
        skipObj.SetActive(false);

        StartCoroutine(Progress_SkipActive());
    }

    IEnumerator Progress_SkipActive()
    {
        // A realtime wait keeps the 0.8 s delay even when the time scale is 0. Until it ends, the
        // collider is off, so the prompt can't be dismissed at once.
        yield return new WaitForSecondsRealtime(0.8f);

        buttonCollider.enabled = true;
        skipObj.SetActive(true);
    }

    public void Button_SelectNewCharacter()
    {
        tutoObj.SetActive(false);

        for (int i = 0; i < characterInfos.Length; i++)
        {
            // Only characters not yet owned get an arrow.
            if (characterInfos[i].Check_HaveCharacter() == false)
            {
                characterInfos[i].Progress_SelectArrowActive();
            }
        }
    }
}
