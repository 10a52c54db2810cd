/*
 * Keeps a single persistent scene loader across scene changes and moves to the next scene in build
 * order one second after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public static SceneController instance { get; private set; }

    private void Awake()
    {
        // A duplicate that arrives with a reloaded scene destroys itself, so the first instance
        // stays.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        StartCoroutine(WaitOneSecond());
    }

    public void NextScene()
    {
        // With 3 scenes and active index 2, 3 is not below the count, so nothing loads.
        if (SceneManager.GetActiveScene().buildIndex + 1 < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    public void LoadScene(int index)
    {
        if (index >= 0 && index < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(index);
        }
    }

    public void LoadScene(string name)
    {
        // Unlike the index overload, names are passed through without a check.
        SceneManager.LoadScene(name);
    }

    private IEnumerator WaitOneSecond()
    {
        yield return new WaitForSeconds(1);
        NextScene();
    }
}
