/*
 * Counts down two seconds from the moment the win state is entered, then sets a flag once the
 * countdown has run out.
 */
using UnityEngine;

public class WinState : StateMachineBehaviour
{
    /// <summary>
    /// Reset to 2 seconds on each entry and reduced by deltaTime on each update until it reaches
    /// zero or below.
    /// </summary>
    private float fTime = 0.0f;
    /// <summary>
    /// Not cleared on entry, so once set it stays set for later entries into the state.
    /// </summary>
    private bool bIsAction = false;
    private RiderControll riderSteve = null;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        fTime = 2.0f;
        riderSteve = animator.GetComponent<RiderControll>();
        
        if(riderSteve == null)
        {
            return;
        }
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (this.fTime > 0.0f)
        {
            this.fTime -= Time.deltaTime;
        }
        else
        {
            // Guarded so that the flag is set only on the first update after the countdown ends.
            if (!bIsAction)
            {
                bIsAction = true;
            }
        }
    }
}
