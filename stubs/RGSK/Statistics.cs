// Stand-in for RGSK's Statistics (outside library Racing Game Starter Kit): holds a racer's race state.
using UnityEngine;

namespace RGSK
{
    public class Statistics : MonoBehaviour
    {
        /// <summary>The racer's progress target (taken from its ProgressTracker in Start when not set).</summary>
        public Transform target;

        /// <summary>Last circuit node passed, used to respawn the racer.</summary>
        public Transform lastPassedNode;

        public bool finishedRace;

        public bool knockedOut;

        void Start()
        {
            ProgressTracker tracker = GetComponent<ProgressTracker>();
            if (target == null && tracker != null)
            {
                target = tracker.target;
            }
        }
    }
}
