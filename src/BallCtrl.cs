/*
 * Jump sets the ball's Rigidbody2D velocity straight up at JumpSpeed, 5 by default, replacing any
 * earlier velocity.
 */
using UnityEngine;

public class BallCtrl : MonoBehaviour
{
    public static BallCtrl instance;

    public float JumpSpeed = 5;
    Rigidbody2D rb;

    void Awake()
    {
        instance = this;
        rb = GetComponent<Rigidbody2D>();
    }

    public void Jump()
    {
        rb.velocity = Vector2.up * JumpSpeed;
    }
}
