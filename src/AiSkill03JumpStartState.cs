/*
 * On entering this jump-start state, records SKILL_03 as the opponent controller's current skill,
 * which the jump-end and skill-success states read later.
 */
using UnityEngine;
using RGSK;

public class AiSkill03JumpStartState : StateMachineBehaviour
{
    private OpponentControl opponetControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponetControl = animator.GetComponent<OpponentControl>();

        if (this.opponetControl == null)
        {
            return;
        }

        this.opponetControl.curSkill = SteveSkill.SKILL_03;
    }
}
