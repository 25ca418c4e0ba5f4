// Stand-in for RGSK's Brakezone (outside library Racing Game Starter Kit): holds the speed AI racers slow to inside the zone.
using UnityEngine;

namespace RGSK
{
    public class Brakezone : MonoBehaviour
    {
        public float targetSpeed;
    }
}
