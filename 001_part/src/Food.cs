using UnityEngine;

public class Food : MonoBehaviour
{
    // Animation
    public float degreesPerSecond = 15.0f;
    /// <summary>
    /// Bounce height for the food's idle animation.
    /// </summary>
    public float amplitude = 0.5f; // height
    public float frequency = 1f; // how many bounces per second
}
