/*
 * On entering the jump-end state, reports a successful skill to the opponent controller, unless no
 * skill is current or the current skill is SKILL_05.
 */
using UnityEngine;
using RGSK;

public class AIJumpEndState : StateMachineBehaviour
{
    private OpponentControl opponetControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponetControl = animator.GetComponent<OpponentControl>();

        if (this.opponetControl == null)
        {
            return;
        }

        if (this.opponetControl.curSkill != SteveSkill.SKILL_NONE &&
            this.opponetControl.curSkill != SteveSkill.SKILL_05)
        {
            this.opponetControl.Progress_SkillSuccess();
        }
    }
}
