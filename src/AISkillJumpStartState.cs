/*
 * On entering this jump-start state, records SKILL_01 as the opponent's current skill, the same
 * value the SKILL_01 jump-start state sets.
 */
using UnityEngine;
using RGSK;

public class AISkillJumpStartState : StateMachineBehaviour
{
    private OpponentControl opponetControl = null;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponetControl = animator.GetComponent<OpponentControl>();
        
        if(this.opponetControl == null)
        {
            return;
        }

        this.opponetControl.curSkill = SteveSkill.SKILL_01;
    }
}
