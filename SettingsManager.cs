/*
 * Edits the shared Settings values through four sliders with matching labels. Awake registers
 * UpdateUI on each slider before copying the current settings into them, so those assignments can
 * fire the listener and refresh the labels. UpdateSettingsAndExit copies the slider values back
 * into Settings and returns to the main menu.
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

    private void Awake()
    {
        slider_Speed.onValueChanged.AddListener(UpdateUI);
        slider_StopTime.onValueChanged.AddListener(UpdateUI);
        slider_TotalTime.onValueChanged.AddListener(UpdateUI);
        slider_MaxLevels.onValueChanged.AddListener(UpdateUI);

        slider_Speed.value = Settings.Instance.SpeedMultiplier;
        slider_StopTime.value = Settings.Instance.StopTimeMultiplier;
        slider_TotalTime.value = Settings.Instance.TotalTime;
        slider_MaxLevels.value = Settings.Instance.MaxLevels;
    }

    /// <summary>
    /// Ignores its argument and rewrites all four labels, e.g. speed 1.5 shows "1.5x" and total
    /// time 90 shows "90s".
    /// </summary>
    private void UpdateUI(float unused)
    {
        text_Speed.text = slider_Speed.value.ToString("0.0") + "x";
        text_StopTime.text = slider_StopTime.value.ToString("0.0") + "x";
        text_TotalTime.text = slider_TotalTime.value.ToString("0") + "s";
        text_MaxLevels.text = slider_MaxLevels.value.ToString();
    }

    public void UpdateSettingsAndExit()
    {
        Settings.Instance.SpeedMultiplier = slider_Speed.value;
        Settings.Instance.StopTimeMultiplier = slider_StopTime.value;
        Settings.Instance.TotalTime = slider_TotalTime.value;
        // The cast truncates, so a slider value of 2.7 stores 2.
        Settings.Instance.MaxLevels = (int)slider_MaxLevels.value;

        MenuManager.Instance.LoadMainMenu();
    }
}
