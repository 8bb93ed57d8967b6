using UnityEngine;

public class CaterpillarDistanceActivation : MonoBehaviour
{
    // Lets the segment move only while it is farther than the segment distance from its leader.
    public void DistanceChecker()
    {
        float distance = Vector3.Distance(transform.position, GetComponent<CaterpillarSegment>().leader.position);
        GetComponent<CaterpillarMovement>().enabled = distance > GameManager.Instance.segmentDistance;
    }
}
