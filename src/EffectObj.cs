using UnityEngine;

/// <summary>
/// A fired effect (EffectMgr). It lives until DeadSelf, or until the time it was fired with.
/// </summary>
public class EffectObj : MonoBehaviour
{
    /// <summary> Removes the effect. </summary>
    public void DeadSelf()
    {
        Destroy(gameObject);
    }
}
