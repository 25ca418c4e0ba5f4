/*
 * Keeps a minimap camera above a target. Update adopts the first object tagged Player while no
 * target is set. SetTarget assigns one explicitly and registers this camera on a RiderControll or
 * RunnerControll. LateUpdate copies the target's yaw and places the camera height units above it.
 */
using UnityEngine;

public class MinimapCamera : MonoBehaviour {
    public Transform target;

    [SerializeField]
    bool followPosition = false;
    [SerializeField]
    bool followRotation = false;

    //카메라 Height
    [SerializeField]
    float height = 100;

    void Update()
    {
        //for initializing
        if (!target && GameObject.FindGameObjectWithTag("Player"))
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }

    public void SetTarget( Transform mTarget)
    {
        target = mTarget;

        //플레이어에게 인스턴스가 참조한 minimap을 넣어준다
        if( mTarget.GetComponent<RiderControll>() != null )
        {
            mTarget.GetComponent<RiderControll>().myMinimap = this;
        }
        else if (mTarget.GetComponent<RunnerControll>() != null)
        {
            mTarget.GetComponent<RunnerControll>().myMinimap = this;
        }
    }


    void LateUpdate()
    {
        
        if (!target)
        {
            return;
        }

        // Only yaw is copied, so the camera keeps its own pitch and roll while the map turns with
        // the target.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, target.eulerAngles.y, transform.eulerAngles.z);
        transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z);
    }
}
