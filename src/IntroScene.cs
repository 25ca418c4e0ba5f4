/*
 * Plays an intro movie, then checks the listed Android storage permissions before loading the
 * title scene. If any permission is missing, it shows PermissionPopup, whose grant button requests
 * each permission again. A grant re-runs the check, and a denial goes on to loading.
 * PermissionChkOK shows THEM_CI and loads the title scene in the background. Scene activation is
 * held until loading reaches 0.9 and one more second passes. isLoadStart stops a second start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScene : BaseScene
{
    private const string googleCI = "google_play_intro.mp4";

    private AsyncOperation async;

    public GameObject THEM_CI;
    public GameObject PermissionPopup;

    private string currentPermission;
    private bool isLoadStart;

    public string[] WantedPermissions = new string[]
    {
        "android.permission.READ_EXTERNAL_STORAGE",
        "android.permission.WRITE_EXTERNAL_STORAGE"
    };

    private void Awake()
    {
        Handheld.PlayFullScreenMovie(googleCI, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
    }

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        CallPermission();
    }

    public void PermissionChkOK()
    {
        if (isLoadStart)
        {
            return;
        }

        isLoadStart = true;
        THEM_CI.SetActive(true);
        StartCoroutine(SceneLoad());
    }

    public void CallPermission()
    {
        bool needRequest = false;
        for (int i = 0; i < WantedPermissions.Length; i++)
        {
            if (!CheckPermissions(WantedPermissions[i]))
            {
                needRequest = true;
            }
        }

        if (needRequest)
        {
            PermissionPopup.SetActive(true);
        }
        else
        {
            PermissionChkOK();
        }
    }

    private bool CheckPermissions(string permission)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            // Other platforms count every permission as granted, so there the load starts straight
            // from Start.
            return true;
        }
        return AndroidPermissionsManager.IsPermissionGranted(permission);
    }

    public void OnGrantButtonPress()
    {
        PermissionPopup.SetActive(false);

        // Each permission gets its own request and callbacks, so PermissionChkOK can be reached
        // more than once, and isLoadStart makes each later call return at once.
        for (int i = 0; i < WantedPermissions.Length; i++)
        {
            AndroidPermissionsManager.RequestPermission(
                new string[] { WantedPermissions[i] },
                new AndroidPermissionCallback(
                    grantedPermission => CallPermission(),
                    deniedPermission => PermissionChkOK(),
                    deniedPermissionAndDontAskAgain => PermissionChkOK()));
        }
    }

    private IEnumerator SceneLoad()
    {
        yield return new WaitForSeconds(0.5f);

        async = SceneManager.LoadSceneAsync(KeyEnum.GetKeyValue<KEY_SCENE_LIST>(KEY_SCENE_LIST.KEY_TITLE_SCENE), LoadSceneMode.Single);
        async.allowSceneActivation = false;

        // With allowSceneActivation off, Unity holds progress at 0.9, so this loop waits until the
        // load is done short of activation.
        while (async.progress < 0.9f)
        {
            yield return null;
        }

        yield return new WaitForSeconds(1f);
        async.allowSceneActivation = true;
    }
}
