/*
 * Tracks the level counter and reloads GameScene asynchronously to start a game or move to the
 * next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldManager : MonoBehaviour
{
    public int currentScene;

    public void StartGame()
    {
        print("Started game.");
        StartCoroutine(LoadYourAsyncScene());
    }

    public void NextScene()
    {
        // GameManager reads this counter to lengthen the time limit, so it is raised before the
        // reload.
        currentScene++;
        print("Transition to level: " + currentScene);
        StartCoroutine(LoadYourAsyncScene());
    }

    IEnumerator LoadYourAsyncScene()
    {
        // Every level reloads the same scene. The loop yields once per frame until loading is
        // done.
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("GameScene");
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
