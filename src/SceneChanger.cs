using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Button handlers that load scenes by name; each name must be in build settings.
/// </summary>
public class SceneChanger : MonoBehaviour
{
    int currentScene;


    public void level1()
    {
        SceneManager.LoadScene("level1");

    }

    public void difSelect()
    {
        SceneManager.LoadScene("difficultySelect");
    }

    public void back()
    {
        SceneManager.LoadScene("GameStart");
    }

    public void settings()
    {
        SceneManager.LoadScene("Settings");
    }

    public void resetGame()
    {
        // Relies on a GameManager instance existing in the current scene.
        GameManager.instance.resetGame();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
