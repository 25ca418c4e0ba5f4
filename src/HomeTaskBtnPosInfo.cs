/*
 * Sets the start and end points of the tweens that slide each character's task button groups, with
 * one group per character and location. Start picks the vector pair for the home, office and gym
 * groups by platform: one pair for mobile, another for everything else. The street groups get one
 * fixed pair on every platform. Each group's transform is also placed at its from point, so it
 * sits at the start of its tween before the tween plays.
 */
using UnityEngine;

public class HomeTaskBtnPosInfo : MonoBehaviour
{
    [SerializeField]
    private TweenPosition steve_StreetBTGroupTP;
    [SerializeField]
    private TweenPosition steve_HomeBTGroupTP;
    [SerializeField]
    private TweenPosition steve_OfficeBTGroupTP;
    [SerializeField]
    private TweenPosition steve_GymBTGroupTP;
    [SerializeField]
    private TweenPosition devito_StreetBTGroupTP;
    [SerializeField]
    private TweenPosition devito_HomeBTGroupTP;
    [SerializeField]
    private TweenPosition devito_OfficeBTGroupTP;
    [SerializeField]
    private TweenPosition devito_GymBTGroupTP;
    [SerializeField]
    private TweenPosition marie_StreetBTGroupTP;
    [SerializeField]
    private TweenPosition marie_HomeBTGroupTP;
    [SerializeField]
    private TweenPosition marie_OfficeBTGroupTP;
    [SerializeField]
    private TweenPosition marie_GymBTGroupTP;

    private void Start()
    {
        // The mobile pair slides 1105 units to the left (x 119 to -986) at y 113. The other pair
        // slides 1190 units to the right (x -295 to 895) at y 32.
        Vector3 mobileHomeFrom = new Vector3(119f, 113f, 0f);
        Vector3 mobileHomeTo = new Vector3(-986f, 113f, 0f);
        Vector3 otherHomeFrom = new Vector3(-295f, 32f, 0f);
        Vector3 otherHomeTo = new Vector3(895f, 32f, 0f);

        // The street groups use the same x range as the mobile pair but at y 81. The platform
        // check doesn't affect them.
        Vector3 btFrom = new Vector3(119f, 81f, 0f);
        Vector3 btTo = new Vector3(-986f, 81f, 0f);

        Vector3 homeFrom = Vector3.zero;
        Vector3 homeTo = Vector3.zero;
        if (TableManager.Check_Platform(PLATFORM.MOBILE)) {
            homeFrom = mobileHomeFrom;
            homeTo = mobileHomeTo;
        } else {
            homeFrom = otherHomeFrom;
            homeTo = otherHomeTo;
        }

        // Init_StreetSetting sets up the three street groups, and Init_ButtonSetting sets up the
        // nine home, office and gym groups.
        Init_StreetSetting(btFrom, btTo);

        Init_ButtonSetting(homeFrom, homeTo);
    }

    /// <summary>
    /// Gives all three street tweens the same from and to points. It also snaps each transform to
    /// the from point, so the group starts where its tween begins.
    /// </summary>
    private void Init_StreetSetting(Vector3 vecFrom, Vector3 vecTo)
    {
        steve_StreetBTGroupTP.gameObject.transform.localPosition = vecFrom;
        steve_StreetBTGroupTP.from = vecFrom;
        steve_StreetBTGroupTP.to = vecTo;

        devito_StreetBTGroupTP.gameObject.transform.localPosition = vecFrom;
        devito_StreetBTGroupTP.from = vecFrom;
        devito_StreetBTGroupTP.to = vecTo;

        marie_StreetBTGroupTP.gameObject.transform.localPosition = vecFrom;
        marie_StreetBTGroupTP.from = vecFrom;
        marie_StreetBTGroupTP.to = vecTo;
    }

    /// <summary>
    /// Despite the Mobile in the parameter names, this receives whichever pair Start chose,
    /// including the non-mobile one.
    /// </summary>
    void Init_ButtonSetting(Vector3 vecFromMobile, Vector3 vecToMobile)
    {
        steve_HomeBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        steve_HomeBTGroupTP.from = vecFromMobile;
        steve_HomeBTGroupTP.to = vecToMobile;

        steve_OfficeBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        steve_OfficeBTGroupTP.from = vecFromMobile;
        steve_OfficeBTGroupTP.to = vecToMobile;
        
        steve_GymBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        steve_GymBTGroupTP.from = vecFromMobile;
        steve_GymBTGroupTP.to = vecToMobile;

        devito_HomeBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        devito_HomeBTGroupTP.from = vecFromMobile;
        devito_HomeBTGroupTP.to = vecToMobile;

        devito_OfficeBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        devito_OfficeBTGroupTP.from = vecFromMobile;
        devito_OfficeBTGroupTP.to = vecToMobile;

        devito_GymBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        devito_GymBTGroupTP.from = vecFromMobile;
        devito_GymBTGroupTP.to = vecToMobile;

        marie_HomeBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        marie_HomeBTGroupTP.from = vecFromMobile;
        marie_HomeBTGroupTP.to = vecToMobile;

        marie_OfficeBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        marie_OfficeBTGroupTP.from = vecFromMobile;
        marie_OfficeBTGroupTP.to = vecToMobile;

        marie_GymBTGroupTP.gameObject.transform.localPosition = vecFromMobile;
        marie_GymBTGroupTP.from = vecFromMobile;
        marie_GymBTGroupTP.to = vecToMobile;
    }
}
