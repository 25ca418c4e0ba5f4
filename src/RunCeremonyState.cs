/*
 * When a runner's animator enters this state, switches that runner's FlexibleCam to its ceremony
 * camera; objects without RunnerControll are ignored.
 */
using UnityEngine;

public class RunCeremonyState : StateMachineBehaviour {
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        RunnerControll runnerControll = animator.GetComponent<RunnerControll>();

        if (runnerControll == null)
            return;

        //카메라 fix 시키기
        runnerControll.flexibleCam.PlayCeremonyCamera();
    }
}
