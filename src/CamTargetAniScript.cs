/*
 * Starts the camera-target animator on a stand-by clip chosen by the rider count, and pins the
 * object to a fixed local position every frame.
 */
using UnityEngine;

public class CamTargetAniScript : MonoBehaviour {
    private DownHillRider downHillRider;
    public Animator targetAnimator;
    public Vector3 vecFixCamTargetSpotPos;
    public float fTargetHeight;

	void Start () {
        this.downHillRider = DownHillRider.Instance;
        targetAnimator = GetComponent<Animator>();
        // With a rider count of 2, this plays StandByTarget02 from its start on layer 0.
        targetAnimator.Play("StandByTarget0" + downHillRider.GetRiderCount(), 0, 0.0f);
	}

	void Update () {
        gameObject.transform.localPosition = vecFixCamTargetSpotPos;
	}
}
