// Stand-in for Unity, which can't be had here: a rigid body's state, without a physics simulation.
namespace UnityEngine
{
    /// <summary>
    /// How a force is applied.
    /// </summary>
    public enum ForceMode
    {
        /// <summary>
        /// Changes velocity at once, whatever the mass.
        /// </summary>
        VelocityChange
    }

    /// <summary>
    /// A physics body.
    /// </summary>
    public class Rigidbody : Component
    {
        /// <summary>
        /// When true, physics leaves the body to its scripts.
        /// </summary>
        public bool isKinematic { get; set; }

        /// <summary>
        /// Spin in radians per second.
        /// </summary>
        public Vector3 angularVelocity { get; set; }

        /// <summary>
        /// Adds a torque; with VelocityChange it adds to angularVelocity.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity = angularVelocity + torque;
        }
    }

    /// <summary>
    /// What physics passes to OnCollisionEnter.
    /// </summary>
    public class Collision
    {
    }
}
