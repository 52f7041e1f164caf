/*
 * Patrolling enemy that starts moving sideways at speed. On entering any trigger it reverses
 * direction and mirrors itself at unit scale. Any solid collision destroys it.
 */
using UnityEngine;

public class horseEnemy : MonoBehaviour
{
    Rigidbody2D rb;

    public int speed;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        rb.velocity = new Vector2(speed, 0);

    }

    // Update is called once per frame

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        float direction = Mathf.Sign(rb.velocity.x);

        rb.velocity = new Vector2(-direction * speed, 0);
        // direction is the old sign. Moving right (1) gives an x scale of -1 to face the new
        // leftward motion.
        transform.localScale = new Vector3(-1 * direction, 1f, 1f);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        Destroy(gameObject);
    }
}
