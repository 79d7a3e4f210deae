// Stand-in for UnityEngine.Rigidbody2D: Physics2D moves it once a frame unless it is kinematic.
namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float angularVelocity;
    public bool isKinematic;
    public float mass = 1;
    public float gravityScale = 1;
    internal Vector2 m_force;
    internal float m_torque;

    public void AddForce(Vector2 force) => m_force += force;

    public void AddTorque(float torque) => m_torque += torque;
}
