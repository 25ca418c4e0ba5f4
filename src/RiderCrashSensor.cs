/*
 * A trigger on a rider that reports a crash to riderObj on its crashSide. A collider is ignored if
 * it shares this object's root, carries a GizmoObject, has a listed tag, or has a waypoint name.
 * No crash is reported while the rider is damaged, in the air, goal-in or boosting, or in tutorial
 * mode. A hit on the "RoadWall" tag is passed on as a flag.
 */
using UnityEngine;

public class RiderCrashSensor : MonoBehaviour
{
    [SerializeField] private RiderControll riderObj;

    public RiderCrashSide crashSide;

    private static readonly string[] ignoredTags =
    {
        "TrickyTag",
        "RespawnObj",
        "FieldItem",
        "Jump",
        "JumpTrigger",
        "TutorialTrigger",
        "BrakeTrigger",
        "NpcCheerPoint",
        "RaceRoad",
        "WayPoint",
        "TransparentCheck"
    };

    private void OnTriggerEnter(Collider other)
    {
        if (Check_IsIgnoredObject(other))
        {
            return;
        }

        if (riderObj.Check_IsDamageState() || riderObj.Check_IsAir() || riderObj.Check_IsGoalIn())
        {
            return;
        }

        if (riderObj.Check_IsBoost())
        {
            return;
        }

        if (DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.TUTORIAL))
        {
            return;
        }

        bool isRoadWall = other.gameObject.tag == "RoadWall";
        riderObj.Progress_RiderCrash(crashSide, isRoadWall);
    }

    private bool Check_IsIgnoredObject(Collider other)
    {
        // Skips the rider's own colliders, which share its root.
        if (other.transform.root == transform.root)
        {
            return true;
        }

        if (other.GetComponent<GizmoObject>() != null)
        {
            return true;
        }

        string otherTag = other.gameObject.tag;
        for (int i = 0; i < ignoredTags.Length; i++)
        {
            if (otherTag == ignoredTags[i])
            {
                return true;
            }
        }

        string otherName = other.gameObject.name;
        // Both name checks are case-sensitive substring matches.
        return otherName.Contains("Waypoint") || otherName.Contains("WayEnterCollider");
    }
}
