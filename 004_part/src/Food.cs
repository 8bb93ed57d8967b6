using UnityEngine;

public class Food : MonoBehaviour
{
    /// <summary>
    /// These values drive the idle spin-and-bob animation.
    /// </summary>
    public float degreesPerSecond; // Grados por segundo que el objeto rotará.
    public float amplitude; // Amplitud de la animación.
    public float frequency; // Frecuencia de la animación.
}
