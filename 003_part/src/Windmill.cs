/*
 * Exposes a pivot transform and rotation speed as public, Inspector-editable settings.
 */
using UnityEngine;

public class Windmill : MonoBehaviour
{
    public Transform Pivot;
    public float RotationSpeed;

}
