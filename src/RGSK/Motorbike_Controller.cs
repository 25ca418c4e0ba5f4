// Stand-in for RGSK's Motorbike_Controller (outside library Racing Game Starter Kit, customised by the project): holds the bike's
// inputs, speeds and wheels; no bike physics. It lives in the game assembly, not in Stubs, because its opponentControl field has
// the game's type OpponentControl (the real kit is source code compiled together with the game).
using UnityEngine;

namespace RGSK
{
    public class Motorbike_Controller : MonoBehaviour
    {
        public WheelCollider frontWheelCollider;

        public WheelCollider rearWheelCollider;

        public float engineTorque;

        /// <summary>Top speed.</summary>
        public float topSpeed;

        /// <summary>Current speed.</summary>
        public float currentSpeed;

        public float motorInput;

        public float brakeInput;

        public float steerInput;

        public bool usingNitro;

        /// <summary>Project addition: true while the bike is off the ground.</summary>
        public bool IsAir;

        /// <summary>Project addition: the AI driving this bike.</summary>
        public OpponentControl opponentControl;

        /// <summary>Project addition, called every frame of a boost; the kit's boost physics are not simulated here.</summary>
        public void UseBoostRigidbody()
        {
        }
    }
}
