using UnityEngine;

public class RunnerJumpStart : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        RunnerControll runner = animator.GetComponent<RunnerControll>();
        if (runner == null)
        {
            return;
        }

        Vector3 startPos = animator.transform.localPosition;
        RaycastHit hit;
        // With no ground within 10 units below, JumpAirSpeed is left unchanged.
        if (!Physics.Raycast(startPos, -1f * animator.transform.up, out hit, 10f))
        {
            return;
        }

        // Gizmo markers: black at the ground hit, red at the jump start. Each jump moves the two
        // markers of the last one, so they are made once.
        GameObject hitMarker = GameObject.Find("JumpHitObj");
        if (hitMarker == null)
        {
            hitMarker = new GameObject();
            hitMarker.AddComponent<GizmoObject>();
        }
        hitMarker.name = "JumpHitObj";
        hitMarker.transform.localPosition = hit.point;
        GizmoObject hitGizmo = hitMarker.GetComponent<GizmoObject>();
        hitGizmo.GSize = 0.5f;
        hitGizmo.GColor = Color.black;

        float height = (startPos - hit.point).magnitude;

        GameObject jumpMarker = GameObject.Find("JumpObj");
        if (jumpMarker == null)
        {
            jumpMarker = new GameObject();
            jumpMarker.AddComponent<GizmoObject>();
        }
        jumpMarker.name = "JumpObj";
        jumpMarker.transform.localPosition = startPos;
        GizmoObject jumpGizmo = jumpMarker.GetComponent<GizmoObject>();
        jumpGizmo.GSize = 0.5f;
        jumpGizmo.GColor = Color.red;

        // Lower jumps get faster air animation. A height of 1 gives 0.6 and a height of 2 gives
        // 0.1, the slowest: any higher jump keeps 0.1.
        float airSpeed = 1f / height - 0.4f;
        if (airSpeed < 0.1f)
        {
            airSpeed = 0.1f;
        }

        runner.myAnimator.SetFloat("JumpAirSpeed", airSpeed);
    }
}
