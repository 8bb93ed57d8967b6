using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;

    private void Awake()
    {
        Instance = this;
    }


    public void StartGame()
    {
        print("Started game.");

    }

    public void LoadSettings()
    {
        print("Loading settings.");

    }

    public void LoadHighScores()
    {
        print("Loading high scores.");

    }

    public void LoadMainMenu()
    {
        print("Loading main menu.");
    }
}
