/*
 * At start, activates the music object of the first character for which GlobalDataManager's
 * Check_Character returns true, leaving the others as they are.
 */
using UnityEngine;

public class CharBgm : MonoBehaviour
{
    [SerializeField] AudioSource audioBgmST;
    [SerializeField] AudioSource audioBgmDE;
    [SerializeField] AudioSource audioBgmMA;

    private void Start()
    {
        // The checks run Steve, Devito, Marie in order, so only the first match is activated; with
        // no match, nothing is.
        if(GlobalDataManager.GetInstance().Check_Character(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE))
            audioBgmST.gameObject.SetActive(true);
        else if (GlobalDataManager.GetInstance().Check_Character(KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO))
            audioBgmDE.gameObject.SetActive(true);
        else if (GlobalDataManager.GetInstance().Check_Character(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE))
            audioBgmMA.gameObject.SetActive(true);
    }
}
