using UnityEngine;

public class Player : MonoBehaviour
{
    public float MovementSpeed;
    public float RotationSpeed;
    public float KickStrength = 10;
    public float BallRadius;

    private CharacterController characterController;

    private void Awake()
    {
        characterController = GetComponent<CharacterController>();
    }

    private void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        HandleMovement(horizontal, vertical);
        HandleKick();
    }

    private void HandleMovement(float horizontalAxis, float verticalAxis)
    {
        // Scaled by Time.deltaTime so speed is per second, not per frame.
        Vector3 forwardDelta = transform.forward * verticalAxis * MovementSpeed * Time.deltaTime;
        float rotationDelta = horizontalAxis * RotationSpeed * Time.deltaTime;

        // Apply forward movement 
        characterController.Move(forwardDelta);
        // Apply gravity
        characterController.Move(transform.up * Physics.gravity.y * Time.deltaTime);
        // Apply rotation
        transform.Rotate(new Vector3(0, rotationDelta, 0));
    }

    /// <summary>
    /// Only the first ball found inside BallRadius can be kicked, and only on the frame the left
    /// mouse button goes down.
    /// </summary>
    private void HandleKick()
    {
        bool isBallInRadius = false;
        Rigidbody ballRigidbody = null;
        Collider[] hitObjects = Physics.OverlapSphere(transform.position, BallRadius);

        foreach(var hitObject in hitObjects)
        {
            if(hitObject.gameObject.TryGetComponent(out Ball ball))
            {
                isBallInRadius = true;
                ballRigidbody = ball.GetComponent<Rigidbody>();

                break;
            }
        }

        if(isBallInRadius && Input.GetMouseButtonDown(0))
        {
            // Here we are applying the slight upward force to the ball, then 
            // apply the foward force based on the where ball is centered to the player
            ballRigidbody.AddForce(new Vector3(ballRigidbody.position.x - transform.position.x, 0, ballRigidbody.position.z - transform.position.z).normalized * 2 * KickStrength + Vector3.up * KickStrength);
            // Increment the game manager's ball counter
            FindObjectOfType<GameManager>().IncrementBallCounter(1);
            // Play the bounce effect
            AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("bounce_effect"), ballRigidbody.position);
        }
    }
}
