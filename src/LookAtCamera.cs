/*
 * Chase camera for one target. Update moves the parent rig (cameraTransform) straight behind the
 * target by fDist and aims it at the target, adding a timed vertical offset while a jump is in
 * progress. LateUpdate eases the field of view toward wantedFiedOfView. Both run only while
 * DownHillRider reports the riding state. Callers drive it from outside: SetTargetSpeed sets the
 * trailing distance, and StartJump, StartFall and EndJump run the jump offset. The Animator on
 * this object plays the skill, arrival and ceremony clips, and PlayEndingCamera builds an iTween
 * path for a runner target.
 */
using System.Collections;
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{

    public GameObject targetGameObject;

    public float distance = 6.4f;
    public float height = 1f;
    public float heightDamping = 2f;
    public float smooth = 0.3f;
    public float Angle = 20;
    public float wantedFiedOfView;

    public DownHillRider downHillRider;

    public Transform cameraTransform;
    public Animator cameraAnimator;

    GameObject tCamPos;

    /// <summary>
    /// Extra height at the top of a jump offset. Zero turns the vertical offset off entirely.
    /// </summary>
    public float fWantedYPos;
    /// <summary>
    /// Interpolation factor for the jump offset. It is not clamped here; Mathf.Lerp clamps it to
    /// 0..1 when it is used.
    /// </summary>
    public float fTimeValue;
    public bool bIsFall;
    public Vector3 fNewPos;

    public float fTargetCurSpeed = 1.0f;
    public float fTargetMaxSpeed = 1.0f;
    /// <summary>
    /// Distance behind the target along its backward direction. SetTargetSpeed derives it from
    /// speed.
    /// </summary>
    public float fDist = 1.0f;

    private void Start()
    {
        downHillRider = DownHillRider.Instance;
        // The script moves the parent transform, which leaves this object's own transform free for
        // the Animator clips.
        cameraTransform = gameObject.transform.parent.transform;
        //이 오브젝트에 붙어있는 애니메이터 컨트롤
        cameraAnimator = gameObject.GetComponent<Animator>();

        // The Animator is stopped and then restarted straight away by PlayStartCamera, so it ends
        // up running at normal speed.
        cameraAnimator.speed = 0;
        PlayStartCamera();

        // This overrides the serialized default, so line-of-sight checks reach 4 units.
        distance = 4f;

        // The camera's field of view and its target get the same value, so LateUpdate starts with
        // nothing to ease.
        gameObject.GetComponent<Camera>().fieldOfView = GetFiledOfView();
        wantedFiedOfView = GetFiledOfView();

        // Until SetTargetSpeed is called, the rig sits on the target's position with no trailing
        // gap.
        fDist = 0.0f;
    }

    /// <summary>
    /// Casts a ray from target along direction up to distance. It returns the hit distance when
    /// something blocks the view and the full distance otherwise; outside the riding state it skips
    /// the cast.
    /// </summary>
    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        if (!downHillRider.Check_RacingState(RacingState.Raicng_Riding))
            return distance;

        Ray ray = new Ray { origin = target, direction = direction };
        bool isHit = Physics.Raycast(ray, out RaycastHit hit, distance);

        DownHillRider Rider = DownHillRider.Instance;

        // Hits on respawn or ghost-save tagged objects, on the target's own layer, or on layer 11
        // do not count as blocking.
        if (isHit && hit.collider.tag != "RespawnObj" && hit.collider.gameObject.layer != targetGameObject.layer
             && hit.collider.tag != "GhostSaveObj" && hit.collider.gameObject.layer != 11)
        {
            return hit.distance;
        }
        return distance;
    }

    private void Update()
    {
        if (targetGameObject == null)
            return;
        if (!downHillRider.Check_RacingState(RacingState.Raicng_Riding))
            return;

        // Example: with fDist 2, the rig sits 2 units behind the target's facing.
        Vector3 newCamPossition = (targetGameObject.transform.localPosition) + (targetGameObject.transform.forward * -1) * fDist;

        if (fWantedYPos != 0.0f)
        {
            float fSavedPosY = newCamPossition.y;
            // While rising, the factor climbs 2 per second; while falling, it drops at the same
            // rate. With fWantedYPos 0.5, after 0.25 s of rise the factor is 0.5 and the camera is
            // 0.25 higher.
            if (!bIsFall)
            {
                fTimeValue += Time.deltaTime * 2.0f;
            }
            else
            {
                fTimeValue -= Time.deltaTime * 2.0f;
            }

            // Because Lerp clamps the factor, a long rise can push fTimeValue past 1. For example,
            // one second of rise leaves it at 2, so on a fall the camera holds its peak for 0.5 s
            // before it starts to drop.
            newCamPossition.y = Mathf.Lerp(fSavedPosY, fSavedPosY + fWantedYPos, fTimeValue);
        }

        cameraTransform.localPosition = newCamPossition;
        cameraTransform.LookAt(targetGameObject.transform);
    }
    private void LateUpdate()
    {
        if (!downHillRider.Check_RacingState(RacingState.Raicng_Riding))
            return;
        // Exponential ease: each frame covers heightDamping times frame time of the remaining gap,
        // which is about 3% per frame at 60 fps.
        gameObject.GetComponent<Camera>().fieldOfView = Mathf.Lerp(gameObject.GetComponent<Camera>().fieldOfView, wantedFiedOfView, heightDamping * Time.deltaTime);
    }
    private void PlayStartCamera()
    {
        cameraAnimator.speed = 1;
    }
    /// <summary>
    /// Builds an 8-node path from the scene objects camera_position_01 to camera_position_08, each
    /// offset by the target's world position, and moves this object along it. It exits at once
    /// unless the target has a RunnerControll with a player number.
    /// </summary>
    IEnumerator PlayEndingCamera()
    {
        PlayerNum targetPlayerNum = PlayerNum.Player_Num_None;

        if (targetGameObject.GetComponent<RunnerControll>() != null)
        {
            RunnerControll runnerControll = targetGameObject.GetComponent<RunnerControll>();
            targetPlayerNum = runnerControll.GetPlayerNum();
        }

        if (targetPlayerNum == PlayerNum.Player_Num_None) yield break;

        string pathName = string.Empty;
        iTweenPath tempITweenPath = new iTweenPath();


        pathName = "master" + (int)targetPlayerNum;
        tempITweenPath.pathName = pathName;
        // The path is registered under "master" plus the player number; iTweenPath.paths is keyed
        // by name, so that name must not already be present.
        iTweenPath.paths.Add(pathName, tempITweenPath);

        tempITweenPath.nodes.Clear();

        for (int i = 1; i <= 8; i++)
        {
            //camera_position_01 각잡을 위함
            string path = "camera_position_0" + i;

            GameObject targetPathObj = GameObject.Find(path);
            Vector3 nodePos = new Vector3(targetPathObj.transform.position.x + targetGameObject.transform.position.x,
                                        targetPathObj.transform.position.y + targetGameObject.transform.position.y,
                                        targetPathObj.transform.position.z + targetGameObject.transform.position.z);

            tempITweenPath.nodes.Add(nodePos);
        }

        Vector3 cameraFocusPos = targetGameObject.transform.localPosition;

        // This runs a 2-second linear move that keeps looking at the target's position as it was
        // when the move started, then sends EndingGame to this object when done.
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(pathName), "time", 2f, "easetype", iTween.EaseType.linear
                                              , "looktarget", cameraFocusPos, "oncomplete", "EndingGame", "looktime", 0.01f));

        yield return null;
    }

    #region public
    /// <summary>
    /// The Animator is re-enabled in case StopSkillCamera turned it off, and the clip restarts from
    /// its beginning on layer 0.
    /// </summary>
    public void PlaySkillCamera()
    {
        cameraAnimator.enabled = true;

        cameraAnimator.speed = 1;
        cameraAnimator.Play("SkillCamAnimation", 0, 0.0f);
    }

    public void StopSkillCamera()
    {
        cameraAnimator.enabled = false;
        cameraAnimator.speed = 0;
    }

    public void PlayArrivalCamera()
    {
        cameraAnimator.enabled = true;
        cameraAnimator.speed = 1;
        cameraAnimator.Play("ArrivalCamAnimatio", 0, 0.0f);
    }

    /// <summary>
    /// The ceremony clip is picked by rider count, from 1 to 4; any other count plays nothing.
    /// </summary>
    public void PlayCeremonyCamera()
    {
        cameraAnimator.enabled = true;
        cameraAnimator.speed = 1;

        if (downHillRider.iRiderCount == 1)
            cameraAnimator.Play("CeremonyCamAnimation", 0, 0.0f);
        else if (downHillRider.iRiderCount == 2)
            cameraAnimator.Play("CeremonyCamAnimation2", 0, 0.0f);
        else if (downHillRider.iRiderCount == 3)
            cameraAnimator.Play("CeremonyCamAnimation3", 0, 0.0f);
        else if (downHillRider.iRiderCount == 4)
            cameraAnimator.Play("CeremonyCamAnimation4", 0, 0.0f);
    }

    public float GetFiledOfView()
    {
        float filedViewValue = 0.0f;

        if (downHillRider.iRiderCount == 3)
        {
        }
        else if (downHillRider.iRiderCount == 4)
        {
        }

        return filedViewValue;
    }

    /// <summary>
    /// Starts a rise toward 0.5 units of extra height from a factor of zero.
    /// </summary>
    public void StartJump()
    {
        fTimeValue = 0.0f;
        fWantedYPos = 0.5f;
        bIsFall = false;
    }

    /// <summary>
    /// Only the first call after a jump starts the descent; later calls are ignored until StartJump
    /// or EndJump clears bIsFall.
    /// </summary>
    public void StartFall()
    {
        if (bIsFall == true)
            return;
        bIsFall = true;
    }

    /// <summary>
    /// Zeroing fWantedYPos makes Update skip the vertical offset altogether.
    /// </summary>
    public void EndJump()
    {
        fTimeValue = 0.0f;
        fWantedYPos = 0.0f;
        bIsFall = false;
    }

    /// <summary>
    /// The trailing distance is speed times a factor that grows with rider count: 0.1 for one rider
    /// or any other count, then 0.2, 0.3 and 0.4 for two to four riders. Example: speed 20 with one
    /// rider gives 2.0; with two riders it gives 4.0, which is clamped to 3.5. Only the upper bound
    /// is clamped.
    /// </summary>
    public void SetTargetSpeed(float fSpeed)
    {
        float fReduceValue = 0.1f;
        if (downHillRider.iRiderCount == 2)
        {
            fReduceValue = 0.2f;
        }
        else if (downHillRider.iRiderCount == 3)
        {
            fReduceValue = 0.3f;
        }
        else if (downHillRider.iRiderCount == 4)
        {
            fReduceValue = 0.4f;
        }

        fDist = fSpeed * fReduceValue;
        if (fDist > 3.5f)
        {
            fDist = 3.5f;
        }

    }

    #endregion
}
