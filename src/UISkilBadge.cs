/*
 * Holds serialized references to a badge sprite and a power label, with no behaviour of its own.
 */
using UnityEngine;

public class UISkilBadge : MonoBehaviour
{
    [SerializeField] UISprite badge;
    [SerializeField] UILabel power;
}
