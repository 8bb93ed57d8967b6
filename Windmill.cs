/*
 * Exposes a pivot transform and rotation speed as inspector-set fields.
 */
using UnityEngine;
public class Windmill : MonoBehaviour
{
    public Transform Pivot;
    public float RotationSpeed;

    private void Update()
    {

    }
}
