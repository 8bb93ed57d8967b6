using UnityEngine;

public class CaterpillarHealthCalculator : MonoBehaviour
{
    public float health = 100;                  // The head's health, full at 100.

    private void Update()
    {
        // The health falls by the head's VelocityHealth each second, down to 0.
        health = Mathf.Max(0, health - GetComponent<CaterpillarHead>().VelocityHealth * Time.deltaTime);
    }
}
