/*
 * Animator state behaviour that, after the layer-0 clip finishes, copies the animated local
 * position onto the camera's parent and switches the animator off.
 */
using UnityEngine;

public class PlayCamState : StateMachineBehaviour {
    FlexibleCam flexibleCam;
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Cached on entry; OnStateUpdate does nothing if the object has no FlexibleCam.
        flexibleCam = animator.GetComponent<FlexibleCam>();
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (flexibleCam == null)
            return;
        if (flexibleCam.gameObject.transform.parent == null) //이미 초기화됐으면 return...
            return;
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {
            animator.transform.parent.localPosition = animator.transform.localPosition;
            animator.enabled = false;
        }
    }
}
