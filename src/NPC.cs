/*
 * Base class for spectator NPCs. On Awake it caches the Animator and turns off skinned motion
 * vectors and shadow receiving on each child skinned mesh. Its two coroutines wait a random 0.5 to
 * 1 second and then call the idle or cheer hook, and both hooks are empty until a subclass
 * overrides them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPC : MonoBehaviour
{
    protected Animator myAnimator;

    private SkinnedMeshRenderer[] renderers;
    
    void Awake()
    {
        myAnimator = GetComponent<Animator>();
        renderers = GetComponentsInChildren<SkinnedMeshRenderer>();
        for(int i = 0;  i< renderers.Length; ++i)
        {
            renderers[i].skinnedMotionVectors = false;
            renderers[i].receiveShadows = false;
            renderers[i].skinnedMotionVectors = false;
        }
    }

    public virtual void PlayIdleAni() { }
    public IEnumerator DelayIdleAnimation()
    {
        yield return new WaitForSeconds(Random.Range(0.5f, 1.0f));
        PlayIdleAni();
    }
    public virtual void PlayCheerAni() { }

    public IEnumerator DelayCheerAnimation()
    {
        yield return new WaitForSeconds(Random.Range(0.5f, 1.0f));
        PlayCheerAni();
    }
}
