// Stand-in for the Unity engine's 2D physics types. Nothing is simulated: bodies move only when
// a script or the host sets a position, and forces change velocities as over one fixed step of
// a body of mass 1.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force)
        {
            if (!isKinematic)
                velocity += force * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
            if (!isKinematic)
                angularVelocity += torque * Time.fixedDeltaTime;
        }
    }

    /// <summary>The engine turns jointAngle by the motor's speed on each fixed step.</summary>
    public class HingeJoint2D : Behaviour
    {
        public JointMotor2D motor;
        public float jointAngle;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }
}
