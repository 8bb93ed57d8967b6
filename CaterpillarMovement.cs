using UnityEngine;

public class CaterpillarMovement : MonoBehaviour
{
    public Transform handTransform;             // The point a segment moves toward; the head has none.

    private void Update()
    {
        CaterpillarHead head = GameManager.Instance.headSegment;

        if (handTransform)
        {
            // A segment turns to its hand point and moves toward it at the head's speed.
            transform.LookAt(handTransform);
            transform.position = Vector3.MoveTowards(transform.position, handTransform.position, head.MovementSpeed * Time.deltaTime);
        }
        else
        {
            // The head turns with the Horizontal axis and always moves forward.
            transform.Rotate(new Vector3(0f, Input.GetAxis("Horizontal") * head.RotationSpeed * Time.deltaTime, 0f), Space.World);
            transform.position += transform.forward * head.MovementSpeed * Time.deltaTime;
        }
    }
}
