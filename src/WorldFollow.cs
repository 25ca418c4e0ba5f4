/*
 * Makes an object track a player from above. Update adopts the first Player-tagged object while no
 * target is set. SetTarget assigns a target and player number and registers this follower on a
 * RiderControll or RunnerControll. LateUpdate optionally matches the target's yaw and its x and z
 * position.
 */
using UnityEngine;

public class WorldFollow : MonoBehaviour {
    public Transform target;

    [SerializeField] PlayerNum playerNum;

    [SerializeField] bool followPosition = false;
    [SerializeField] bool followRotation = false;

    //카메라 Height
    [SerializeField] float height = 100;

    void Update()
    {
        //for initializing
        if (!target && GameObject.FindGameObjectWithTag("Player"))
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }

    public void SetTarget(Transform mTarget, PlayerNum num)
    {
        target = mTarget;
        playerNum = num;

        //플레이어에게 자기 자신을 등록시킨다
        if (mTarget.GetComponent<RiderControll>() != null)
        {
            mTarget.GetComponent<RiderControll>().worldFollower = this;
        }
        else if (mTarget.GetComponent<RunnerControll>() != null)
        {
            mTarget.GetComponent<RunnerControll>().worldFollower = this;
        }
    }

    void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        if (followRotation)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, target.eulerAngles.y, transform.eulerAngles.z);
        }
        if (followPosition)   //타겟의 위치를 따라간다 
        {
            // The target's y is ignored. The height is height plus 200 minus ten per unit of
            // player value; for example, height 100 with player value 2 gives 280, so each
            // player's follower sits at its own level.
            transform.position = new Vector3(target.position.x, height + (200 - (int)playerNum * 10), target.position.z);
        }
    }
}
