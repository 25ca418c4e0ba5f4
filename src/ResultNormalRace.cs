/*
 * Only holds an inspector-assigned array of banners and has no behavior of its own.
 */
using UnityEngine;

public class ResultNormalRace : MonoBehaviour
{
    [SerializeField]
    private MatchResultsBanner[] matchResultsBanners = null;
}
