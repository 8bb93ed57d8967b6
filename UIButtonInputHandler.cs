/*
 * Gives UI buttons click handlers, each forwarding to one MenuManager call. Both return handlers,
 * on the settings and high score screens, go back to the main menu.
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

    public void Settings_OnReturnTrashClicked()
    {
        MenuManager.Instance.LoadMainMenu();
    }

    public void HighScore_OnReturnClicked()
    {
        MenuManager.Instance.LoadMainMenu();
    }
}
