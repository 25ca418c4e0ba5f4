// Stand-in for RGSK's WaypointCircuit (outside library Racing Game Starter Kit): marks an AI path object.
using UnityEngine;

namespace RGSK
{
    public class WaypointCircuit : MonoBehaviour
    {
    }
}
