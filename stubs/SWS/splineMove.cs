// Stand-in for Simple Waypoint System's splineMove (outside library SWS): holds the path, current point and speed; does not move the object.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        /// <summary>Points of the path being followed.</summary>
        public Vector3[] waypoints = new Vector3[0];

        /// <summary>Index of the waypoint last passed.</summary>
        public int currentPoint;

        /// <summary>Movement speed along the path.</summary>
        public float speed = 5f;

        public void ChangeSpeed(float value)
        {
            speed = value;
        }
    }
}
