// Stand-in for Unity's physics module (Rigidbody, colliders, raycasts): components keep their state and
// AddForce/AddTorque change velocities by the ForceMode rules; there is no simulation and no collision geometry.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public enum RigidbodyInterpolation
    {
        Interpolate = 1
    }

    public enum CollisionFlags
    {
        None = 0
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        [field: SerializeField] public float mass { get; set; } = 1f;
        [field: SerializeField] public float angularDrag { get; set; } = 0.05f;
        public Vector3 centerOfMass { get; set; }
        public Vector3 inertiaTensor { get; set; } = Vector3.one;
        [field: SerializeField] public RigidbodyConstraints constraints { get; set; }
        [field: SerializeField] public RigidbodyInterpolation interpolation { get; set; }
        [field: SerializeField] public bool isKinematic { get; set; }

        /// <summary>Changes velocity at once, as one physics step would (Force/Acceleration use Time.fixedDeltaTime).</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic)
            {
                velocity += Change(force, new Vector3(mass, mass, mass), mode);
            }
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            AddForce(new Vector3(x, y, z), mode);
        }

        /// <summary>Like AddForce on angularVelocity, with inertiaTensor (per axis) in place of mass.</summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic)
            {
                angularVelocity += Change(torque, inertiaTensor, mode);
            }
        }

        private static Vector3 Change(Vector3 f, Vector3 m, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    return new Vector3(f.x / m.x, f.y / m.y, f.z / m.z) * Time.fixedDeltaTime;
                case ForceMode.Acceleration:
                    return f * Time.fixedDeltaTime;
                case ForceMode.Impulse:
                    return new Vector3(f.x / m.x, f.y / m.y, f.z / m.z);
                default:
                    return f;
            }
        }
    }

    /// <summary>Unity's Collider is a Component with its own enabled flag.</summary>
    public class Collider : Component
    {
        [field: SerializeField] public bool enabled { get; set; } = true;
        [field: SerializeField] public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; }
        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves the transform by motion; nothing is in the way.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            return CollisionFlags.None;
        }
    }

    public struct WheelFrictionCurve
    {
        public float stiffness { get; set; }
    }

    public class WheelCollider : Collider
    {
        [field: SerializeField] public float mass { get; set; } = 20f;
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        [field: SerializeField] public WheelFrictionCurve forwardFriction { get; set; } = new WheelFrictionCurve { stiffness = 1f };
        [field: SerializeField] public WheelFrictionCurve sidewaysFriction { get; set; } = new WheelFrictionCurve { stiffness = 1f };

        /// <summary>Read-only in Unity; here the host sets it (no ground to test against). Starts true.</summary>
        public bool isGrounded { get; set; } = true;
    }

    public class Collision
    {
        public Collider collider { get; }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public float distance { get; set; }
        public Vector3 point { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        /// <summary>There is no collision geometry: nothing is hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }
    }
}
