/*
 * Coin pickup. When an object tagged Player enters its trigger, it plays a sound at the camera,
 * destroys itself and adds value coins through GameManager.
 */
using UnityEngine;

public class CoinCollection : MonoBehaviour
{
    [SerializeField] private AudioClip pickUpSound;
    public int value;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            AudioSource.PlayClipAtPoint(pickUpSound, Camera.main.transform.position);

            Destroy(gameObject);

            GameManager.instance.IncreaseCoins(value);
        }

    }
}
