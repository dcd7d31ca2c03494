/*
 * Gives rb a single forward velocity of speed on the first physics step where switch_k is true,
 * then clears the flag.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public float speed;
    public Rigidbody rb;
    public bool switch_k=true;
    private void FixedUpdate()
    {
        Move_s();
    }
    private void Move_s()
    {
        if (switch_k)
        {
            rb.velocity = transform.forward * speed;
            switch_k = false;
        }
    }
}
