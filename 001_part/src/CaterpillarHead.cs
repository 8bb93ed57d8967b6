using UnityEngine;

public class CaterpillarHead : MonoBehaviour
{
    // Movement
    public float MovementSpeed = 0.2f; // current movement speed initialized to a normal value
    /// <summary>
    /// Values are scaled by 1.01 in GameManager each time a segment is eaten.
    /// </summary>
    public float RotationSpeed = 180F; // current angle of rotation initialized to a normal value

    // Health
    public float VelocityHealth = 5f; // the percent of velocity to drain from max speed with each second passed
    /// <summary>
    /// Percent of speed lost per second of drained health.
    /// </summary>
    public float HealthReductionSpeed = 0.2f; // the percent of speed to reduce to with each second of health drained
}
