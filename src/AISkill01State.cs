/*
 * While this skill state runs, watches for the opponent touching the ground and reports a failed
 * skill at most once per entry into the state.
 */
using UnityEngine;
using RGSK;

public class AISkill01State : StateMachineBehaviour
{
    private OpponentControl opponetControl = null;
    /// <summary>
    /// A latch so that Progress_FailSkill fires only once for each entry into the state;
    /// OnStateEnter clears it.
    /// </summary>
    private bool bFailSkill = false;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        this.opponetControl = animator.GetComponent<OpponentControl>();

        if (this.opponetControl == null)
        {
            return;
        }

        this.bFailSkill = false;
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The ground check runs every update, but after the first landing the latch stops any
        // further failure reports.
        if (this.opponetControl.Check_Ground() && !this.bFailSkill)
        {
            this.bFailSkill = true;
            this.opponetControl.Progress_FailSkill();
        }
    }
}
