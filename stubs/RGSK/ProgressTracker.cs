// Stand-in for RGSK's ProgressTracker (outside library Racing Game Starter Kit): holds the circuit and the target point the racer steers at.
using UnityEngine;

namespace RGSK
{
    public class ProgressTracker : MonoBehaviour
    {
        /// <summary>Point ahead on the circuit that the racer heads for (created in Awake, as the kit does).</summary>
        public Transform target;

        /// <summary>Circuit being followed.</summary>
        public WaypointCircuit circuit;

        /// <summary>How far ahead of the racer the target is kept (project addition).</summary>
        public int targetOffset;

        void Awake()
        {
            if (target == null)
            {
                target = new GameObject(name + " Progress Target").transform;
            }
        }

        public void SetCircuit(WaypointCircuit newCircuit)
        {
            circuit = newCircuit;
        }

        /// <summary>Project addition to RGSK: sets the target offset.</summary>
        public void Call_TargetOffset(int offset)
        {
            targetOffset = offset;
        }
    }
}
