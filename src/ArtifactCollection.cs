using UnityEngine;

/// <summary>
/// Destroyed when the player enters it, then adds value through PauseMenu's static instance.
/// </summary>
public class ArtifactCollection : MonoBehaviour
{
    public int value;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);

            PauseMenu.instance.increaseArtifacts(value);
        }
    }
}
