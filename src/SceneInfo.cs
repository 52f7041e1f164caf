using UnityEngine;

/// <summary>
/// Persists across loads only until the scene index differs from the one it started in.
/// </summary>
public class SceneInfo : MonoBehaviour
{
    int initialLevel;


    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        initialLevel = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
    }

    private void Awake()
    {
        // Keeps a single copy: a second one arriving with a reloaded scene removes itself.
        if (FindObjectsOfType<SceneInfo>().Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; leaving the starting scene destroys this object.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != initialLevel)
        {
            Destroy(gameObject);
        }
    }
}
