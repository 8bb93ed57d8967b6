/*
 * Loads the game, settings, high-score and main-menu scenes by name, printing a log line before
 * each switch; Instance is set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Each MenuManager's Awake overwrites this, so it holds the most recently awoken one.
    /// </summary>
    public static MenuManager Instance;

    private void Awake()
    {
        Instance = this;
    }


    public void StartGame()
    {
        print("Started game.");
        // Each name must match a scene added to the build settings for LoadScene to find it.
        SceneManager.LoadScene("Caterpillar");
    }

    public void LoadSettings()
    {
        print("Loading settings.");
        SceneManager.LoadScene("Settings");
    }

    public void LoadHighScores()
    {
        print("Loading high scores.");
        SceneManager.LoadScene("HighScores");
    }

    public void LoadMainMenu()
    {
        print("Loading main menu.");
        SceneManager.LoadScene("MainMenu");
    }
}
