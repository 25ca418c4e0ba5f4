/*
 * A popup that lets the player switch between two game-center choices with the left and right
 * keys. The chosen choice is marked with an "_on" sprite. The popup closes itself one second after
 * O or Square is pressed. While active it sets the parent scene's ScreenLock and hides objKeyInfo
 * in favour of objKeyPopupInfo, and it reverses both when disabled. Progress_EventStart routes
 * each key to its handler; R1, L1, X and Triangle reach empty handlers.
 */
using System.Collections;
using UnityEngine;

public class GameCenterSelectPoup : PopupBase
{
    public GameObject objKeyInfo;
    public GameObject objKeyPopupInfo;
    public GameObject objTrick;
    public GameObject objSlarum;

    private GAMECENTER_TYPE eType;

    public override void Awake()
    {
        // Awake runs once per object, so the trick choice is only the first default, and a
        // reopened popup keeps the last choice.
        eType = GAMECENTER_TYPE.GAMECENTER_TRICK;
        RefreshType();
    }

    public override void OnEnable()
    {
        // mParentScene must be assigned before the popup is enabled, or this line throws.
        mParentScene.ScreenLock = true;
        objKeyInfo.SetActive(false);
        objKeyPopupInfo.SetActive(true);
    }

    public override void OnDisable()
    {
        // Reverses OnEnable, so deactivation by PageOff or by other code unlocks the scene and
        // restores the key info.
        mParentScene.ScreenLock = false;
        objKeyInfo.SetActive(true);
        objKeyPopupInfo.SetActive(false);
    }

    public void RefreshType()
    {
        // Any other type value leaves both sprites as they are.
        if (eType == GAMECENTER_TYPE.GAMECENTER_TRICK)
        {
            objTrick.GetComponent<UISprite>().spriteName = "Gcenter1_merchin01_on";
            objSlarum.GetComponent<UISprite>().spriteName = "Gcenter1_merchin02";
        }
        else if (eType == GAMECENTER_TYPE.GAMECENTER_SLARUM)
        {
            objTrick.GetComponent<UISprite>().spriteName = "Gcenter1_merchin01";
            objSlarum.GetComponent<UISprite>().spriteName = "Gcenter1_merchin02_on";
        }
    }

    public override void Progress_EventStart(PSKEY_LIST eKey)
    {
        switch (eKey)
        {
            case PSKEY_LIST.PSKEY_UP:
            case PSKEY_LIST.PSKEY_DOWN:
            case PSKEY_LIST.PSKEY_RIGHT:
            case PSKEY_LIST.PSKEY_LEFT:
                PS4UDRL(eKey);
                break;
            case PSKEY_LIST.PSKEY_R1:
                PS4R1();
                break;
            case PSKEY_LIST.PSKEY_L1:
                PS4L1();
                break;
            case PSKEY_LIST.PSKEY_O:
                PS4O();
                break;
            case PSKEY_LIST.PSKEY_X:
                PS4X();
                break;
            case PSKEY_LIST.PSKEY_TRIANGLE:
                PS4Triangle();
                break;
            case PSKEY_LIST.PSKEY_SQUARE:
                PS4Square();
                break;
        }
    }

    public override void PS4UDRL(PSKEY_LIST eKey)
    {
        // Up and down leave the choice unchanged but still refresh the sprites.
        if (eKey == PSKEY_LIST.PSKEY_RIGHT)
        {
            eType = GAMECENTER_TYPE.GAMECENTER_SLARUM;
        }
        else if (eKey == PSKEY_LIST.PSKEY_LEFT)
        {
            eType = GAMECENTER_TYPE.GAMECENTER_TRICK;
        }
        RefreshType();
    }

    public override void PS4R1()
    {
    }

    public override void PS4L1()
    {
    }

    public override void PS4R2()
    {
    }

    public override void PS4L2()
    {
    }

    public override void PS4O()
    {
        StartCoroutine(PageOff());
    }

    public override void PS4X()
    {
    }

    public override void PS4Square()
    {
        StartCoroutine(PageOff());
    }

    public override void PS4Triangle()
    {
    }

    private IEnumerator PageOff()
    {
        // Deactivating the object also stops any other PageOff still waiting, so repeated presses
        // close the popup only once.
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
