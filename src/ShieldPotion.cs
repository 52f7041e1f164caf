/*
 * Trigger pickup that destroys itself and adds 5 shield points through
 * CharController.instance.shield, with the shield capped at 100.
 */
using UnityEngine;

public class ShieldPotion : MonoBehaviour
{

    int ShieldPoints = 5;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);

            CharController.instance.shield(ShieldPoints);
        }
    }
}
