/*
 * Animator state behaviour for the runner's jump-air state. On each update, if the runner is on
 * the ground, it clears bJump, sets IsJump to false and resets the upward velocity. On exit it
 * resets JumpAirSpeed to 1, undoing the speed that RunnerJumpStart sets.
 */
using UnityEngine;

public class RunnerJumpAirState : StateMachineBehaviour
{
    private RunnerControll runnerControl;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        runnerControl = animator.GetComponent<RunnerControll>();
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (runnerControl == null)
        {
            return;
        }

        if (runnerControl.Check_IsGround())
        {
            runnerControl.bJump = false;
            runnerControl.myAnimator.SetBool("IsJump", runnerControl.bJump);
            runnerControl.InitUpVelocity();
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        RunnerControll runner = animator.GetComponent<RunnerControll>();
        if (runner == null)
        {
            return;
        }

        runner.myAnimator.SetFloat("JumpAirSpeed", 1f);
    }
}
