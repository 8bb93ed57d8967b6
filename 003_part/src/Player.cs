/*
 * Exposes public tuning values for movement, rotation, ball radius and kick strength.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float MovementSpeed;
    public float RotationSpeed;
    public float BallRadius;
    public float KickStrength;

}
