/*
 * Requires a UIAnchor on the same object and exposes a margine vector.
 */
using UnityEngine;

[RequireComponent(typeof(UIAnchor))]
public class SafeAreaCheck : MonoBehaviour
{
    public Vector2 margine;

    private void Awake()
    {
    }
}
