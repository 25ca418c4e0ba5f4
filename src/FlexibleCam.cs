/*
 * Drives a race camera. Each frame it eases the field of view toward a wanted value and stretches
 * a trigger box from the camera to its target, so objects in between can be detected. At the end
 * of a race it plays arrival or ceremony clips chosen from the player's rider state and character.
 * Awake caches the animator, camera and box collider before Start sets the initial view and
 * prepares the trigger box. The ceremony path also opens the result UI for this camera's player.
 */
using UnityEngine;

public class FlexibleCam : MonoBehaviour {
    public DownHillRider downHillRider;
    public GameObject targetObj;
    public GameObject parentCamPosSpot;
    public Animator camAnimator;

    public PlayerNum playerNum;
    public float wantedFieldOfView;
    private Camera selfCamera;
    private BoxCollider checkCollider;

    private PlayerRaceData playerData = null;
    /// <summary>
    /// Looked up from DownHillRider by playerNum on first access and cached afterwards; a null
    /// result is not cached, so the lookup repeats on the next access.
    /// </summary>
    public PlayerRaceData PlayerData
    {
        get
        {
            if (playerData == null)
            {
                playerData = downHillRider.GetPlayerData(playerNum);
            }

            return playerData;
        }
    }

    void Awake()
    {
        this.camAnimator = GetComponent<Animator>();
        this.selfCamera = GetComponent<Camera>();
        this.checkCollider = GetComponent<BoxCollider>();
    }

    void Start()
    {
        this.downHillRider = DownHillRider.Instance;
        // The starting and wanted field of view are both 25, so the lerp in LateUpdate begins with
        // no gap to close.
        this.selfCamera.fieldOfView = 25.0f;
        this.selfCamera.nearClipPlane = 0.01f;
        this.wantedFieldOfView = 25.0f;

        CheckTransparentCollider();
    }

    /// <summary>
    /// Adds a box collider if Awake found none, then makes it a trigger, so it reports overlaps
    /// without physical collisions, and tags the camera's game object TransparentCheck.
    /// </summary>
    void CheckTransparentCollider()
    {
        if (checkCollider == null)
        {
            checkCollider = gameObject.AddComponent<BoxCollider>();
        }
        checkCollider.isTrigger = true;
        checkCollider.tag = "TransparentCheck";
    }

	void Update () {
        UpdateCollider();
	}

    void UpdateCollider()
    {
        if (checkCollider != null)
        {
            // The box runs along the collider's local z axis from the camera toward the target:
            // with the target 10 units away the size is 1 x 1 x 10.5 and the centre is at z = 5,
            // so it covers z from -0.25 to 10.25.
            float distance = Vector3.Distance(this.targetObj.transform.position, transform.position);
            checkCollider.size = new Vector3(1.0f, 1.0f, distance + 0.5f);
            checkCollider.center = new Vector3(0, 0, distance / 2.0f);
        }
    }

    void LateUpdate()
    {
        // Once the race is in its ending state, neither the position reset nor the field-of-view
        // easing runs.
        if (downHillRider.Check_RacingState(RacingState.Racing_Ending))
        {
            return;
        }

        // With the animator off, the camera is held at its parent's origin every frame; with the
        // animator on, the local position is left to the animation.
        if (!camAnimator.enabled)
        {
            gameObject.transform.localPosition = Vector3.zero;
        }

        // Frame-rate-scaled easing closes 2 x deltaTime of the remaining gap each frame: at 60 fps
        // that is about 3.3%, so going from 25 to 45 the first frame adds about 0.67.
        this.selfCamera.fieldOfView = Mathf.Lerp(this.selfCamera.fieldOfView, wantedFieldOfView, 2.0f * Time.deltaTime);
    }

    /// <summary>
    /// Resets the camera rig, turns the animator on at normal speed and plays an arrival clip
    /// chosen from the player's rider state.
    /// </summary>
    public void PlayArrivalCamera()
    {
        this.parentCamPosSpot.transform.localPosition = new Vector3(0, 0, 0);
        this.transform.localPosition = new Vector3(0, 0, -6.0f);

        this.camAnimator.enabled = true;
        this.camAnimator.speed = 1.0f;
        // If the rider is neither riding nor carrying the bike, the name stays empty when it is
        // passed to Play.
        string animationName = string.Empty;

        if (PlayerData.Check_RiderState(RideMode.RideBike))
        {
            animationName = "ArrivalCamAnimation";
            
            // In a multiplayer game the character is read from this player's rider; otherwise
            // GlobalDataManager is asked which character is selected.
            if(downHillRider.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME)
            {
                if (PlayerData.GetRider.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
                {
                    animationName = "ArrivalCamAnimationDe";
                }
            }
            else
            {
                if (GlobalDataManager.GetInstance().Check_Character(KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO))
                {
                    animationName = "ArrivalCamAnimationDe";
                }
            }
        }
        else if (PlayerData.Check_RiderState(RideMode.CarryBike))
        {
            animationName = "ArrivalCamAnimRunner01";
        }

        this.camAnimator.Play(animationName, 0, 0.0f);
    }

    /// <summary>
    /// Makes the same clip choice as PlayArrivalCamera, but it also lifts the parent, moves it
    /// forward and tilts it by -15 degrees about x, then plays a ceremony clip and opens this
    /// player's result UI.
    /// </summary>
    public void PlayCeremonyCamera()
    {
        this.parentCamPosSpot.transform.localPosition = new Vector3(0, 0, 0);
        this.transform.localPosition = new Vector3(0, 0, -6.0f);
        this.transform.parent.localPosition = new Vector3(0, 1.0f, 3.0f);
        this.transform.parent.localEulerAngles = new Vector3(-15.0f, 0, 0);
        
        this.camAnimator.enabled = true;
        this.camAnimator.speed = 1.0f;
        string animationName = string.Empty;

        if (PlayerData.Check_RiderState(RideMode.RideBike))
        {
            animationName = "CeremonyCamAnimation01";

            if (downHillRider.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME)
            {
                if(PlayerData.GetRider.Get_CharacterID() == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
                {
                    animationName = "CeremonyCamAnimation_De";
                }
            }
            else
            {
                if (GlobalDataManager.GetInstance().Check_Character(KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO))
                {
                    animationName = "CeremonyCamAnimation_De";
                }
            }
        }
        else if (PlayerData.Check_RiderState(RideMode.CarryBike))
        {
            animationName = "CeremonyCamAnimRunner01";
        }

        this.camAnimator.Play(animationName, 0, 0.0f);
        EndingGame();
    }

    /// <summary>
    /// Sets the normal wanted field of view of 25, which LateUpdate eases toward.
    /// </summary>
    public void SetCameraFileOfView(int iPlayerCount)
    {
        wantedFieldOfView = 25.0f;
    }

    /// <summary>
    /// Widens the wanted field of view to 45 for boosting; LateUpdate eases toward it instead of
    /// jumping there.
    /// </summary>
    public void SetBoostCameraFiledOfView(int iPlayerCount)
    {
        wantedFieldOfView = 45.0f;
    }

    private void EndingGame()
    {
        PlayUIManager.Instance.ViewResultUIPlayer(this.playerNum);
    }

    /// <summary>
    /// Sets any wanted field of view; the change is eased in over the following frames by
    /// LateUpdate.
    /// </summary>
    public void SetWantedFiledOfView(float fFieldOfView)
    {
        this.wantedFieldOfView = fFieldOfView;
    }
}
