// Stand-in for RGSK's Car_Controller (outside library Racing Game Starter Kit): holds the driving inputs and speeds; no car physics.
using UnityEngine;

namespace RGSK
{
    public class Car_Controller : MonoBehaviour
    {
        public float motorInput;

        public float brakeInput;

        public float steerInput;

        public float handbrakeInput;

        /// <summary>Top speed.</summary>
        public float topSpeed;

        /// <summary>Current speed.</summary>
        public float currentSpeed;
    }
}
