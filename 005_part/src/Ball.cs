/*
 * Keeps a ball in play. It starts two units above the origin, and each frame it checks whether it
 * has dropped below height zero. If it has, it is moved back to that point and the game manager's
 * counter gains 3. Every collision plays a bounce sound, and touching an object named Pole or Flag
 * ends the game and removes the ball.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    private GameManager gameManager;

    private void Awake()
    {
        // Looked up once here because both the fall check and the collision handler report to the
        // same manager.
        gameManager = FindObjectOfType<GameManager>();
    }

    private void Start()
    {
        RandomRespawn();
    }

    private void Update()
    {
        FallDetection();
    }

    private void RandomRespawn()
    {
        transform.position = new Vector3(0, 2.0f, 0);
    }

    private void FallDetection()
    {
        if(transform.position.y < 0)
        {
            Debug.Log("ADD 3 POINTS FOR OUT OF MAP");
            RandomRespawn();
            gameManager.IncrementBallCounter(3);
        }
    }

    private void OnCollisionEnter(Collision other) 
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("bounce_effect"), transform.position);
        if(other.gameObject.name == "Pole" || other.gameObject.name == "Flag")
        {
            gameManager.EndGame();
            Destroy(this.gameObject);
        }
    }
}
