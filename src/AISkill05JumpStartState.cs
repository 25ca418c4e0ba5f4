/*
 * On entering this jump-start state, records SKILL_05 as the opponent's current skill, a value the
 * jump-end state leaves out of its success report.
 */
using UnityEngine;
using RGSK;

public class AiSkill05JumpStartState : StateMachineBehaviour
{
    private OpponentControl opponetControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponetControl = animator.GetComponent<OpponentControl>();

        if (this.opponetControl == null)
        {
            return;
        }

        this.opponetControl.curSkill = SteveSkill.SKILL_05;
    }
}
