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

        // Gizmo markers: black at the ground hit, red at the jump start.
        GameObject hitMarker = new GameObject();
        hitMarker.name = "JumpHitObj";
        hitMarker.transform.localPosition = hit.point;
        GizmoObject hitGizmo = hitMarker.AddComponent<GizmoObject>();
        hitGizmo.GSize = 0.5f;
        hitGizmo.GColor = Color.black;

        float height = (startPos - hit.point).magnitude;

        GameObject jumpMarker = new GameObject();
        jumpMarker.name = "JumpObj";
        jumpMarker.transform.localPosition = startPos;
        GizmoObject jumpGizmo = jumpMarker.AddComponent<GizmoObject>();
        jumpGizmo.GSize = 0.5f;
        jumpGizmo.GColor = Color.red;

        // Lower jumps get faster air animation. A height of 2 gives 0.1. A height of 4 gives
        // -0.15, which falls back to 0.25.
        float airSpeed = 1f / height - 0.4f;
        if (airSpeed < 0f)
        {
            airSpeed = 1f / height;
        }

        runner.myAnimator.SetFloat("JumpAirSpeed", airSpeed);
    }
}
