/*
 * Copies the four slider values into the shared Settings instance and then returns to the main
 * menu. The four text labels are only held here.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public TextMeshProUGUI text_Speed;
    public TextMeshProUGUI text_StopTime;
    public TextMeshProUGUI text_TotalTime;
    public TextMeshProUGUI text_MaxLevels;
    public Slider slider_Speed;
    public Slider slider_StopTime;
    public Slider slider_TotalTime;
    public Slider slider_MaxLevels;


    public void UpdateSettingsAndExit()
    {
        Settings.Instance.SpeedMultiplier = slider_Speed.value;
        Settings.Instance.StopTimeMultiplier = slider_StopTime.value;
        // The int casts drop any fraction, so a slider value of 45.7 is stored as 45.
        Settings.Instance.TotalTime = (int)slider_TotalTime.value;
        Settings.Instance.MaxLevels = (int)slider_MaxLevels.value;
        MenuManager.Instance.LoadMainMenu();
    }

}
