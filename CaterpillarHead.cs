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

    /// <summary>
    /// Food grows the caterpillar by one segment, and the last food moves the world on. One of its own
    /// segments, other than the one right behind the head, is bitten off there.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Food food = other.GetComponent<Food>();
        CaterpillarSegment segment = other.GetComponent<CaterpillarSegment>();

        if (food)
        {
            GameManager.Instance.AddSegment();
            GameManager.Instance.AteFood(food);
            // Eaten food stays until the end of the frame, so the last one is still counted here.
            if (FindObjectsOfType<Food>().Length == 1)
            {
                FindObjectOfType<WorldManager>().NextScene();
            }
        }
        else if (segment && GameManager.Instance.segments.IndexOf(segment) > 0)
        {
            GameManager.Instance.AteSegment(segment);
        }
    }
}
