/*
 * Reads input on each physics step. Fire1 gives a rate-limited jump impulse and sets full-height
 * scale, and Fire2 squashes the object to half height.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Vector2 jumpHeight;
    public float jumpRate;
    private float nextJump;
    private int i;

    void Start()
    {
        i = 0;
    }

    void FixedUpdate()
    {
        if (Input.GetButton("Fire1") && Time.time > nextJump)
        {
            // Jumps are spaced at least jumpRate seconds apart, and nextJump starts at 0, so the
            // first press always jumps.
            nextJump = Time.time + jumpRate;
            GetComponent<Rigidbody2D>().AddForce(jumpHeight, ForceMode2D.Impulse);
            transform.localScale = new Vector2(2f, 2f);
            GetComponent<Collider2D>().transform.localScale = new Vector2(2f, 2f);
        }
     
        if (Input.GetButton("Fire2"))
        {
            transform.localScale = new Vector2(2f, 0.5f);
            GetComponent<Collider2D>().transform.localScale = new Vector2(2f, 0.5f);
        }
    }
}
