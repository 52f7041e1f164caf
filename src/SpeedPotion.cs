/*
 * Trigger pickup that destroys itself and adds speedBoost to the player's WalkSpeed, with no cap.
 */
using UnityEngine;

public class SpeedPotion : MonoBehaviour
{
    public int speedBoost = 1;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);

            CharController.instance.speedBoost(speedBoost);
        }
    }
}
