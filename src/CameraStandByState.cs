/*
 * Animator state behaviour that, once the layer-0 state has run past one full cycle (normalized
 * time above 1), restarts PlayCam01 from its beginning.
 */
using UnityEngine;

public class CameraStandByState : StateMachineBehaviour {

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1) {
			//애니메이션 종료 후 처리...
            animator.Play("PlayCam01", 0, 0);
		}
	}

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

	}
}
