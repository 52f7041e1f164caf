using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Hands coins on to the counter, reloads the level on death and starts the game over on reset;
/// reachable through the static instance.
/// </summary>
public class GameManager : MonoBehaviour
{

    public static GameManager instance;

    private void Awake()
    {
        instance = this;
    }

    public void IncreaseCoins(int v)
    {
        CoinCounter.instance.IncreaseCoins(v);
    }

    public void ProcessDeath()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Drops the SceneInfo kept across reloads, if any, so level1 starts with its own.
    /// </summary>
    public void resetGame()
    {
        SceneInfo sceneInfo = FindObjectOfType<SceneInfo>();

        if (sceneInfo != null)
        {
            sceneInfo.DestroyMe();
        }

        SceneManager.LoadScene("level1");
    }
}
