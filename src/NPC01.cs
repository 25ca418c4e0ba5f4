/*
 * Plays cheerAni only through Cheer; it overrides neither base hook, so the base class's delayed
 * coroutines call empty methods.
 */
using UnityEngine;

public class NPC01 : NPC
{
    public Npc01_01_AnimList cheerAni;

    public Npc01_01_AnimList idleAni;

    public void Cheer()
    {
        myAnimator.Play(KeyEnum.GetKeyValue(cheerAni));
    }
}
