// Stand-in for RGSK's RaceManager (outside library Racing Game Starter Kit): the scene's race singleton; holds whether the race started and respawns racers.
using UnityEngine;

namespace RGSK
{
    public class RaceManager : MonoBehaviour
    {
        public static RaceManager instance;

        public bool raceStarted;

        void Awake()
        {
            instance = this;
        }

        /// <summary>Puts the racer at the node's position and rotation, at rest.</summary>
        public void RespawnRacer(Transform racer, Transform node, float ignoreCollisionTime)
        {
            racer.position = node.position;
            racer.rotation = node.rotation;
            Rigidbody body = racer.GetComponent<Rigidbody>();
            if (body != null)
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
            }
        }
    }
}
