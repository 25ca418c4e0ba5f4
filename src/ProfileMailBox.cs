/*
 * A mailbox popup that reuses a pool of MailPrefab rows under a grid. Each refresh binds rows to
 * the character's current mail list, spawning only the rows still needed, and shows an animated
 * empty marker when there is no mail. Rows call back Refresh_Popup and Progress_Reposition after a
 * claim.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProfileMailBox : MonoBehaviour
{
    [SerializeField]
    [Header("메일 프리펩 저장 리스트")]
    UIGrid spawnGrid;
    [Header("생성할 메일 프레펩")]
    [SerializeField] GameObject emptyShowObj;
    [Header ("생성할 메일 프레펩")]
    [SerializeField] MailPrefab mailPrefab;
    [Header("메일 프리펩 저장 리스트")]
    List<MailPrefab> mailPrefabs = new List<MailPrefab> ();

    public void Refresh_Popup()
    {
        gameObject.SetActive(true);
        Progress_SettingMailPrefabs(ItemDB.Get_CharacterDB().Get_MailList());
    }

    void Progress_SettingMailPrefabs(List<MailData> datas)
    {
        // When the pool is large enough, every row is hidden and the first ones are rebound, and
        // Init_MailData reactivates them. With 5 rows and 3 mails, rows 3 and 4 stay hidden.
        if (datas.Count <= mailPrefabs.Count)
        {
            for (int i = 0; i < mailPrefabs.Count; i++)
                mailPrefabs[i].gameObject.SetActive(false);

            for (int i = 0; i < datas.Count; i++)
                mailPrefabs[i].Init_MailData(datas[i], this);

        } else if (mailPrefabs.Count < datas.Count)
        {

            // Grows the pool by the shortfall: 2 rows and 5 mails spawn 3 more rows, then all 5
            // are bound and the grid is laid out.
            int range = datas.Count - mailPrefabs.Count;
            for (int i = 0; i < range; i++)
            {
                MailPrefab spawnMail = Instantiate(mailPrefab, spawnGrid.transform);
                mailPrefabs.Add(spawnMail);
            }
            for (int i = 0; i < datas.Count; i++)
                mailPrefabs[i].Init_MailData(datas[i], this);
            Progress_Reposition();

        }

        Progress_EmptyMailBox(datas);

    }
    void Progress_EmptyMailBox(List<MailData> datas)
    {
        emptyShowObj.SetActive(datas.Count <= 0);
        if (datas.Count <= 0)
        {
            emptyShowObj.GetComponent<TweenScale>().ResetToBeginning();
            emptyShowObj.GetComponent<TweenScale>().PlayForward();
        }
    }

    public void Progress_Reposition()
    {
        spawnGrid.Reposition();
        spawnGrid.GetComponent<UIScrollView>().Press(true);
        spawnGrid.GetComponent<UIScrollView>().Drag();
    }

    public void Button_Close()
    {
        gameObject.SetActive(false);
    }
}
