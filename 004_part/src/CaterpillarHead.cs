using UnityEngine;

public class CaterpillarHead : MonoBehaviour
{
    /// <summary>
    /// These values are tuned per caterpillar in the inspector.
    /// </summary>
    public float MovementSpeed;                 // The speed at which the head moves.
    public float RotationSpeed;                 // The speed at which the head rotates.

    /// <summary>
    /// This is the passive drain rate, separate from the collision rate below.
    /// </summary>
    public float VelocityHealth;                // The Speed at wich the Health will decreace per second
    public float HealthReductionSpeed;          // The speed at which the health will descend during collison events
}
