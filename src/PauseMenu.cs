using UnityEngine;
using TMPro;

using UnityEngine.SceneManagement;



/// <summary>
/// Escape toggles pause; the static flag is shared by all scenes and instances.
/// </summary>
public class PauseMenu : MonoBehaviour
{

    public static PauseMenu instance;

    /// <summary>
    /// Static, so it survives scene loads; Resume and quitGame clear it.
    /// </summary>
    public static bool GameIsPaused = false;
    public GameObject pauseMenuUI;

    public int collectedArtifacts;

    [SerializeField] private TMP_Text artifactCollection;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            if (GameIsPaused) 
            {
                Resume();
            }
            else 
            {
                Pause();
            }
        }
    }

    private void Start()
    {
        artifactCollection.text = ("Artifacts: " + collectedArtifacts.ToString());
    }

    void Awake()
    {
        instance = this;
    }

    public void Resume() 
    {
        pauseMenuUI.SetActive(false);
        // Time scale 1 restores physics and Update-driven movement that Pause stopped.
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    void Pause() 
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }
    public void quitGame()
    {
        pauseMenuUI.SetActive(false);
        // Unfreeze before loading, since time scale persists across scenes.
        Time.timeScale = 1f;
        GameIsPaused = false;
        SceneManager.LoadScene("GameStart");
    }

    /// <summary>
    /// Adds amount, which may be negative, and refreshes the shown count.
    /// </summary>
    public void increaseArtifacts(int amount) 
    {
        collectedArtifacts += amount;
        artifactCollection.text = ("Artifacts: " + collectedArtifacts.ToString());
    }
}
