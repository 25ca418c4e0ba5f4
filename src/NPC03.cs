/*
 * Starts idle after the base class's random delay, and plays the selected idle or cheer state
 * through KeyEnum.
 */
using UnityEngine;

public class NPC03 : NPC
{
    public Npc03_01_AnimList cheerAni;

    public Npc03_01_AnimList idleAni;

    private void Start()
    {
        StartCoroutine(DelayIdleAnimation());
    }
    public override void PlayIdleAni()
    {
        // Layer 0 at normalized time 0 restarts the state even while it is playing.
        myAnimator.Play(KeyEnum.GetKeyValue(idleAni), 0, 0);
    }

    public override void PlayCheerAni()
    {
        myAnimator.Play(KeyEnum.GetKeyValue(cheerAni), 0, 0);
    }
}
