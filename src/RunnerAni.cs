/*
 * Sets the runner's Animator integer to a chosen animation number. Each frame it also casts a
 * 1-unit ray from eventPoint, and the first hit on a GizmoObject becomes the respawn point of the
 * RunnerControll on playerObj.
 */
using UnityEngine;

public class RunnerAni : MonoBehaviour 
{
    //애니매이션 넘버 정의
    public const int ANI_RUNKIM_RUN = 0;
    public const int ANI_RUNKIM_RUN_LEFT = 1;
    public const int ANI_RUNKIM_RUN_RIGHT = 2;
    public const int ANI_RUNKIM_ARRIVAL = 10;

    public const int ANI_RUNKIM_JUMP = 100;
    public const int ANI_RUNKIM_JUMP_RANDING = 101;

    //애니매이션 변경을 위한 애니매이터 컴포넌트
    private Animator anim;
    //현재 애니매이션 넘버
    public int aniNum;
    //러너에 이벤트포인트로 Transform 넣어주기
    public Transform eventPoint;
    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    //인자 값으로 넘긴 애니매이션으로 변경해 주는 함수
    public void ChangeAni(int aniNumber)
    {
        // Returning early on a repeated number keeps the Animator parameter from being set again
        // to the same value.
        if (aniNum == aniNumber)
        {
            return;
        }

        //마지막 애니매이션 넘버를 바꿔준다.
        anim.SetInteger("runAniNum", aniNumber);
        aniNum = aniNumber;
    }


    void Start()
    {

    }

    void Update()
    {
        RaycastHit hit;

        // playerObj must carry RunnerControll, and its respawnObj must already be set, because the
        // name comparison below reads it.
        RunnerControll player = playerObj.GetComponent<RunnerControll>();
        // The ray points along world +Z, not along the runner's facing.
        if (Physics.Raycast(eventPoint.position, Vector3.forward, out hit, 1.0f))
        {         
            if (hit.collider.gameObject.GetComponent<GizmoObject>() != null)
            {      
                // The check compares names, so a new checkpoint with the same name as the current
                // one is not taken.
                if (player.respawnObj.gameObject.name != hit.collider.gameObject.name)
                {
                    player.respawnObj = hit.collider.gameObject;
                }
            }            
        }
    }

    public GameObject playerObj;
    public void SetAniNumFloat(string paramName, float fNum)
    {
        if (anim == null)
        {            
        }

        anim.SetFloat(paramName, fNum);        
    }


}
