/*
 * Plain data holder for camera spot settings, with no behaviour of its own.
 */
using UnityEngine;

public class cameraPosSpot : MonoBehaviour 
{
    public float fHeight;
    public float fMinDistTimer;
    public Vector3 vecFixCamSpotPos;
    public float fWantedHeight;
    public float fJumpTimeValue;
    public bool bIsFall;
}
