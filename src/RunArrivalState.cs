using UnityEngine;

public class RunArrivalState : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
#if UNITY_EDITOR
        Debug.Log("Arrival Exit");
#endif    
    }

}
