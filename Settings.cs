/*
 * Awake publishes this instance. Start then sets the default values, overwriting anything assigned
 * to these fields before Start runs.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public static Settings Instance;
    public float SpeedMultiplier;
    public float StopTimeMultiplier;
    public float TotalTime;
    public int MaxLevels;

    private void Awake()
    {
        Instance = this;
        print("Settings inited.");
    }

    private void Start()
    {
        SpeedMultiplier = 33;
        StopTimeMultiplier = 25;
        TotalTime = 30;
        MaxLevels = 3;
    }
}
