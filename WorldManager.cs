/*
 * Steps through a list of world names that Awake fills with one entry. Start begins a run with
 * StartGame, and NextScene advances the index, ending the game once it reaches MaxLevels or the
 * list size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldManager : MonoBehaviour
{
    /// <summary>
    /// Index into worldList. StartGame resets it and loads the map.
    /// </summary>
    public int currentScene = 0;

    private List<string> worldList;

    private void Awake()
    {
        worldList = new List<string>();
        worldList.Add("Caterpillar");
    }

    private void Start()
    {
        StartGame();
    }

    public void StartGame()
    {
        currentScene = 0;
        StartCoroutine(LoadSceneReload());
    }

    public void NextScene()
    {
        currentScene += 1;

        // With one entry in worldList, the first call reaches 1 and calls EndGame(false) whatever
        // MaxLevels is.
        if(currentScene >= Settings.Instance.MaxLevels || currentScene >= worldList.Count)
        {
            GameManager.Instance.EndGame(false);
            return;
        }
            
        string scene = worldList[currentScene];

        StartCoroutine(LoadSceneReload());
    }

    private IEnumerator LoadSceneReload()
    {
        // Waits 0.05 seconds of scaled time before the map reload.
        yield return new WaitForSeconds(0.05f);

        GameManager.Instance.ReloadMap();
    }
}
