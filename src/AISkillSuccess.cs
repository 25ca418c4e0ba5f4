/*
 * On entering the success state, adds the boost energy that DownHillRider grants for the
 * opponent's current skill to its boost gauge, and clears the success trigger on leaving.
 */
using UnityEngine;
using RGSK;

public class AISkillSuccess : StateMachineBehaviour
{
    private OpponentControl opponetControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponetControl = animator.GetComponent<OpponentControl>();

        opponetControl.Progress_AddBoostGage(DownHillRider.Instance.Get_SkillBoostEnergy(opponetControl.curSkill));
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        this.opponetControl.animator.ResetTrigger("SkillSuccessTrigger");
    }
}
