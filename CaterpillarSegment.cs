using UnityEngine;

public class CaterpillarSegment : MonoBehaviour
{
    public Transform leader;                    // The head or the segment in front of this one.
    public Transform handTransform;             // The point that the segment behind moves toward.
}
