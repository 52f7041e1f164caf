/*
 * Player controller. While the player is alive, each Update reads input and moves the Rigidbody2D,
 * sets Animator flags, and applies damage from any layers the body is touching. Health and magic
 * shield are plain ints, and each change is pushed to HealthBar and ShieldBar. Potions reach the
 * player through the static instance. When health drops to zero or below, Death plays a sound,
 * stops the body, turns off further updates and notifies GameManager once. The static maxHealth
 * can be changed with setHealth before a level loads.
 */
using UnityEngine;

public class CharController : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the player that woke most recently. Potions call Heal, shield and speedBoost
    /// through it.
    /// </summary>
    public static CharController instance;

    Rigidbody2D rb;
    Animator anim;

    public int maxMagicShield = 50;
    [SerializeField] private AudioClip onDeathSound;

    public HealthBar healthBar;
    public ShieldBar shieldBar;

    /// <summary>
    /// Because it is static, a value chosen with setHealth before a level loads becomes both
    /// currentHealth and the bar's maximum when Start runs.
    /// </summary>
    public static int maxHealth = 100;
    int healing;

    public int WalkSpeed = 5;
    private int ClimbSpeed = 5;
    public int jumpSpeed = 20;

    bool isAlive = true;
    int currentMagicShield;

    public int currentHealth;
    bool isWalking;
    bool isJumping;
    /// <summary>
    /// The body's own gravity scale, saved in Start so that Climb can restore it after setting
    /// gravity to zero on a ladder.
    /// </summary>
    float gravityScale;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        currentHealth = maxHealth;

        currentMagicShield = maxMagicShield;

        gravityScale = rb.gravityScale;

        // The bar's maximum comes from maxHealth, which setHealth keeps across scene loads.
        healthBar.SetMaxHealth(maxHealth);
        shieldBar.SetShield(maxMagicShield);
    }


    private void Awake()
    {
        instance = this;
    }


    void Update()
    {
        // Once Death sets isAlive to false, no more input, movement or damage is handled.
        if (!isAlive)
        {
            return;
        }

        // Order matters here. Walk reads isWalking before FlipDirection recomputes it, so the Run
        // flag follows the previous frame's motion. Climb runs after Walk and Jump, so on a ladder
        // it overrides their vertical velocity.
        Walk();
        FlipDirection();
        Jump();
        Climb();
        Attack();
        Hit();
        Block();
    }

    /// <summary>
    /// The cap is the literal 100, not maxMagicShield. At 98, adding 5 gives 100. At 0 or below,
    /// for example -15, the shield is set to the points, so adding 5 gives 5 rather than -10.
    /// </summary>
    public int shield(int points)
    {
        if (currentMagicShield + points > 100)
        {
            points = 100 - currentMagicShield;
            currentMagicShield += points;
            shieldBar.SetShield(currentMagicShield);
            return currentMagicShield;
        }

        else if (currentMagicShield <= 0)
        {
            currentMagicShield = points;
            shieldBar.SetShield(currentMagicShield);
            return currentMagicShield;
        }

        currentMagicShield += points;
        shieldBar.SetShield(currentMagicShield);

        return currentMagicShield;
    }

    public int Heal(int amount)
    {
        // The cap is the literal 100, not maxHealth. At 90, healing 25 sets health to 100.
        if (currentHealth + amount > 100)
        {
            amount = 100 - currentHealth;
            currentHealth += amount;
            healthBar.SetHealth(currentHealth);

            return currentHealth;
        }

        currentHealth += amount;
        healthBar.SetHealth(currentHealth);

        return currentHealth;
    }

    /// <summary>
    /// Only changes maxHealth; currentHealth and the bar take it when the next player's Start runs.
    /// </summary>
    public static int setHealth(int health)
    {
        maxHealth = health;
        return maxHealth;
    }

    void Block()
    {
        // GetButtonDown is true only on the frame of the press, so the Block flag stays true for a
        // single frame. Attack works the same way.
        if (Input.GetButtonDown("Block"))
        {
            anim.SetBool("Block", true);
        }

        else 
        {
            anim.SetBool("Block", false);
        }
    }

    /// <summary>
    /// Hit is polled every frame, so touching a layer applies its damage again on each frame of
    /// contact. The DeathBarrier's 100 damage kills at any health up to 100.
    /// </summary>
    public void Hit()
    {

        if (Input.GetButtonDown("Attack"))
        {
            TakeShieldDamage(15);
            TakeDamage(5);
        }

        else if (rb.IsTouchingLayers(LayerMask.GetMask("DeathBarrier")))
        {
            TakeDamage(100);
        }

        if (rb.IsTouchingLayers(LayerMask.GetMask("Hazard")))
        {
            // Shield and health damage are applied separately, so the shield absorbs none of the
            // 20 health damage.
            TakeShieldDamage(15);
            TakeDamage(20);
        }

        else if (Input.GetButtonDown("Attack"))
        {
            TakeDamage(20);
        }

        else if (rb.IsTouchingLayers(LayerMask.GetMask("Enemy")))
        {
            // Each frame of contact with the Enemy layer drains 100 shield and 20 health.
            TakeShieldDamage(100);
            TakeDamage(20);
        }



    }

    void TakeDamage(int damage)
    {
        // Health has no lower clamp. For example, 15 health taking 20 damage becomes -5, which
        // Death treats as dead.
        currentHealth -= damage;
        healthBar.SetHealth(currentHealth);
        Death(currentHealth);
    }

    void TakeShieldDamage(int damage)
    {
        // The shield can go below zero. The next call to shield() then restarts it from the added
        // points.
        currentMagicShield -= damage;
        shieldBar.SetShield(currentMagicShield);
    }

    void Death(int health)
    {
        // A second damage call in the same frame must not die again.
        if (!isAlive)
        {
            return;
        }

        if (health <= 0)
        {
            //Die

            AudioSource.PlayClipAtPoint(onDeathSound, Camera.main.transform.position);

            anim.SetTrigger("Death");

            rb.gravityScale = 0f;

            if (Mathf.Sign(rb.velocity.x) < 0)
            {
                rb.velocity = new Vector2(5f, 5f);
            }
            else
            {
                rb.velocity = new Vector2(-5f, 5f);
            }

            rb.velocity = new Vector2(0f, 0f);

            isAlive = false;

            // Called once: isAlive is now false, so Update and Death do nothing more.
            FindObjectOfType<GameManager>().ProcessDeath();
        }
        else
        {
            isAlive = true;
        }

    }

    void Attack()
    {
        if (Input.GetButtonDown("Attack"))
        {
            anim.SetBool("Attack", true);
        }



        else
        {
            anim.SetBool("Attack", false);
        }
    }

    void WallRun()
    {
        if (rb.IsTouchingLayers(LayerMask.GetMask("Wall")))
        {
            rb.gravityScale = 0f;

            float vert = Input.GetAxis("Vertical");

            Vector2 vel = new Vector2(rb.velocity.x, vert * WalkSpeed);
            rb.velocity = vel;

            if (Mathf.Abs(rb.velocity.x) > Mathf.Epsilon)
            {
                anim.SetBool("Run", true);
            }

            else 
            {
                anim.SetBool("Run", false);
            }

        }

        else 
        {
            rb.gravityScale = gravityScale;
            anim.SetBool("Run", false);
        }
    }

    /// <summary>
    /// Adds s to WalkSpeed with no cap and returns the new speed.
    /// </summary>
    public int speedBoost(int s)
    {
        WalkSpeed += s;
        return WalkSpeed;
    }

    void Climb()
    {
        // While on a ladder, gravity is off and vertical velocity is the Vertical axis times
        // ClimbSpeed. The horizontal velocity set by Walk is kept.
        if (rb.IsTouchingLayers(LayerMask.GetMask("Ladder")))
        {

            rb.gravityScale = 0f;

            float vert = Input.GetAxis("Vertical");

            Vector2 vel = new Vector2(rb.velocity.x, vert * ClimbSpeed);
            rb.velocity = vel;

            // The climb animation follows the vertical climbing speed.
            if (Mathf.Abs(rb.velocity.y) > Mathf.Epsilon)
            {
                anim.SetBool("Climb", true);
            }

            else
            {
                anim.SetBool("Climb", false);
            }
        }

        else
        {
            // Restores the saved gravity on every frame spent off a ladder.
            rb.gravityScale = gravityScale;
            anim.SetBool("Climb", false);
        }
    }

    void Walk()
    {
        float dirX = Input.GetAxis("Horizontal");

        // Keeps the current vertical velocity so that jumping and falling are not cancelled.
        Vector2 vel = new Vector2(dirX * WalkSpeed, rb.velocity.y);
        rb.velocity = vel;

        if (isWalking)
        {
            anim.SetBool("Run", true);
        }

        else
        {
            anim.SetBool("Run", false);
        }
    }

    void Jump()
    {
        // A jump is possible only while touching the Ground layer. It adds jumpSpeed to the
        // current vertical velocity rather than replacing it.
        if (rb.IsTouchingLayers(LayerMask.GetMask("Ground")))
        {
            if (Input.GetButtonDown("Jump"))
            {
                Vector2 jumpVelocity = new Vector2(0f, jumpSpeed);

                rb.velocity = rb.velocity + jumpVelocity;
            }

            // This is only updated while grounded, so in the air the Jump flag keeps its last
            // value.
            isJumping = rb.velocity.y > Mathf.Epsilon;

            if (isJumping)
            {
                anim.SetBool("Jump", true);
            }

            else
            {
                anim.SetBool("Jump", false);
            }
        }

    }

    void FlipDirection() 
    {
        // This value also drives the Run flag in the next frame's Walk.
        isWalking = Mathf.Abs(rb.velocity.x) > Mathf.Epsilon;

        if (!isWalking)
        {
            return;
        }

        // Mathf.Sign returns -1 only for negative input and 1 for zero or positive input, so this
        // branch means moving left. A localScale x of -1 mirrors the sprite.
        if (Mathf.Sign(rb.velocity.x) < Mathf.Epsilon)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

}
