/*
 * Gives UI buttons parameterless methods to call. Each one forwards to the shared MenuManager
 * instance.
 */
using UnityEngine;

public class UIButtonInputHandler : MonoBehaviour
{
    public void MainMenu_OnStartGameClicked()
    {
        MenuManager.Instance.StartGame();
    }

    public void MainMenu_OnSettingsClicked()
    {
        MenuManager.Instance.LoadSettings();
    }

    public void MainMenu_OnHighScoreClicked()
    {
        MenuManager.Instance.LoadHighScores();
    }

    /// <summary>
    /// Copies no slider values into Settings, unlike UpdateSettingsAndExit.
    /// </summary>
    public void Settings_OnReturnTrashClicked()
    {
        MenuManager.Instance.LoadMainMenu();
    }

    public void HighScore_OnReturnClicked()
    {
        MenuManager.Instance.LoadMainMenu();
    }
}
