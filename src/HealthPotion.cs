/*
 * Trigger pickup that destroys itself and heals the player by healthBoost through
 * CharController.instance, with health capped at 100.
 */
using UnityEngine;

public class HealthPotion : MonoBehaviour
{
    public int healthBoost = 25;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player")) 
        {
            Destroy(gameObject);

            CharController.instance.Heal(healthBoost);
        }
    }
}
