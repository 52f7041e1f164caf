/*
 * Any object that enters the trigger starts a coroutine. The coroutine waits one real-time second
 * and then loads the scene at the next build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelEnd : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        StartCoroutine(loadNextLevel());

    }

    IEnumerator loadNextLevel()
    {
        Time.timeScale = 1f;

        // The wait uses real time, so it still finishes if timeScale is 0.
        yield return new WaitForSecondsRealtime(1);

        Time.timeScale = 1f;

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    
}
