// The start: it builds what the engine's scenes and prefabs hold (no art), creates the one Settings
// object that lives for the whole run, opens the main menu and plays the typed commands read from
// standard input. `il2cpp DIR` does the editor build's part for the packages installed in DIR.
using System;
using System.Collections.Generic;
using TMPro;
using Unity.SysrootPackage.Editor;
using UnityEditor.Il2Cpp;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The prefabs are made once, before any scene, and the scene builders below capture them, so
    /// every loading of Caterpillar shares the same food and segment templates.
    /// </summary>
    public static void Main(string[] args)
    {
        // Only exactly two arguments with il2cpp first take this branch; `il2cpp` alone, or with
        // extra words, starts the game instead.
        if (args.Length == 2 && args[0] == "il2cpp")
        {
            foreach (SysrootPackage package in new SysrootPackage[] { new SysrootLinuxX86_64(), new ToolchainWindowsX86_64LinuxX86_64() })
            {
                package.InstallDirectory = args[1];
                // One line per package gives its host, its target and what Initialize returned;
                // its IL2CPP arguments follow, each indented by two spaces.
                Console.WriteLine(package.Name + ": host " + package.HostPlatform + " " + package.HostArch + ", target " +
                    package.TargetPlatform + " " + package.TargetArch + ", Initialize " + package.Initialize());
                foreach (string argument in package.GetIl2CppArguments()) Console.WriteLine("  " + argument);
            }
            // Returning here keeps this mode from registering scenes or reading commands.
            return;
        }

        // The prefabs: a 2 x 2 map of cells 4 apart, two kinds of food, and a segment.
        GameObject map = new GameObject("Map") { prefab = true };
        map.AddComponent<Grid>().cellSize = new Vector3(4, 1, 4);
        Map mapScript = map.AddComponent<Map>();
        foreach (string side in new[] { "length", "height" })
            typeof(Map).GetField(side, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(mapScript, 2);
        // The key is the path that a Resources.Load call must pass to get this map.
        Resources.assets["Map/Map"] = map;
        List<Food> foods = new List<Food> { FoodPrefab("Leaf"), FoodPrefab("Berry") };
        CaterpillarSegment segmentPrefab = Segment(new GameObject("Segment") { prefab = true });

        // Each entry is a builder that LoadScene runs by name; the names given to buttons, sliders
        // and texts are the ones the click, slider and look commands refer to.
        SceneManager.scenes["MainMenu"] = () =>
        {
            UIButtonInputHandler ui = Menu();
            Button("Start", ui.MainMenu_OnStartGameClicked);
            Button("Settings", ui.MainMenu_OnSettingsClicked);
            Button("HighScores", ui.MainMenu_OnHighScoreClicked);
        };
        SceneManager.scenes["Settings"] = () =>
        {
            UIButtonInputHandler ui = Menu();
            // SettingsManager shares the canvas object with the menu handler, while its four
            // sliders and labels are separate root objects that can each be set or read by name.
            SettingsManager settings = ui.gameObject.AddComponent<SettingsManager>();
            settings.slider_Speed = new GameObject("Speed").AddComponent<Slider>();
            settings.slider_StopTime = new GameObject("StopTime").AddComponent<Slider>();
            settings.slider_TotalTime = new GameObject("TotalTime").AddComponent<Slider>();
            settings.slider_MaxLevels = new GameObject("MaxLevels").AddComponent<Slider>();
            settings.text_Speed = Text("SpeedLabel");
            settings.text_StopTime = Text("StopTimeLabel");
            settings.text_TotalTime = Text("TotalTimeLabel");
            settings.text_MaxLevels = Text("MaxLevelsLabel");
            Button("Save", settings.UpdateSettingsAndExit);
            Button("Return", ui.Settings_OnReturnTrashClicked);
        };
        SceneManager.scenes["HighScores"] = () =>
        {
            UIButtonInputHandler ui = Menu();
            HighScoreManager scores = ui.gameObject.AddComponent<HighScoreManager>();
            scores.text_1Points = Text("Points1");
            scores.text_1Date = Text("Date1");
            scores.text_2Points = Text("Points2");
            scores.text_2Date = Text("Date2");
            scores.text_3Points = Text("Points3");
            scores.text_3Date = Text("Date3");
            Button("Return", ui.HighScore_OnReturnClicked);
        };
        SceneManager.scenes["Caterpillar"] = () =>
        {
            GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
            game.gameObject.AddComponent<WorldManager>();
            // The head gets no hand point on its CaterpillarMovement, so it takes the branch
            // steered by the Horizontal axis.
            CaterpillarHead head = new GameObject("Head").AddComponent<CaterpillarHead>();
            head.transform.position = new Vector3(0, 0.5f, 0);
            // Speed 2 moves the head 2 units a second, 0.04 per 0.02-second frame; rotation 180
            // turns it half a circle a second at a Horizontal value of 1.
            head.MovementSpeed = 2;
            head.RotationSpeed = 180;
            // CaterpillarHealthCalculator takes VelocityHealth off health each second, so from 100
            // it reaches 0 after about 33.3 seconds if nothing adds health back.
            head.VelocityHealth = 3;
            head.HealthReductionSpeed = 10;
            head.gameObject.AddComponent<CaterpillarMovement>();
            head.gameObject.AddComponent<CaterpillarHealthCalculator>();
            head.gameObject.AddComponent<SphereCollider>().radius = 0.4f;
            CaterpillarSegment first = Segment(new GameObject("Segment"));
            // The first segment starts 1 unit behind the head, equal to segmentDistance;
            // DistanceChecker needs a distance greater than 1, so at this spacing it switches the
            // segment's movement off until the head draws away.
            first.transform.position = new Vector3(0, 0.5f, -1);
            first.leader = head.transform;
            // The segment's movement steers toward a new hand point on the head, while the hand
            // that Segment made stays on its CaterpillarSegment.
            first.GetComponent<CaterpillarMovement>().handTransform = Hand(head.gameObject);
            game.headSegment = head;
            game.segments = new List<CaterpillarSegment> { first };
            game.segmentPrefab = segmentPrefab;
            game.segmentDistance = 1;
            game.foodPrefabs = foods;
            game.text_Score = Text("Score");
            game.text_Time = Text("Time");
            game.text_GameOver = Text("GameOver");
            game.text_GameOver.enabled = false;
            game.image_HealthFill = new GameObject("HealthFill").AddComponent<Image>();
        };

        GameObject settingsObject = new GameObject("GameSettings");
        settingsObject.AddComponent<Settings>();
        // The settings object is made before the first scene and marked to be kept, so scene loads
        // leave it in place and one Settings lives through every scene.
        UnityEngine.Object.DontDestroyOnLoad(settingsObject);
        // LoadScene looks the name up in SceneManager.scenes, so it must come after all four
        // builders are registered.
        SceneManager.LoadScene("MainMenu");
        // Play returns only when standard input ends, and Main ends with it.
        Engine.Play(Console.In);
    }

    private static Food FoodPrefab(string name)
    {
        GameObject food = new GameObject(name) { prefab = true };
        food.AddComponent<SphereCollider>();
        return food.AddComponent<Food>();
    }

    // A body segment with its hand point behind it.
    private static CaterpillarSegment Segment(GameObject segment)
    {
        // Segment leaves leader unset, so the caller must set it, as the Caterpillar scene does
        // for the first segment.
        segment.AddComponent<CaterpillarMovement>();
        segment.AddComponent<CaterpillarDistanceActivation>();
        segment.AddComponent<SphereCollider>().radius = 0.4f;
        CaterpillarSegment script = segment.AddComponent<CaterpillarSegment>();
        // This hand is set on CaterpillarSegment only; CaterpillarMovement's handTransform stays
        // empty, and until a caller sets it the segment steers like the head.
        script.handTransform = Hand(segment);
        return script;
    }

    private static Transform Hand(GameObject owner)
    {
        Transform hand = new GameObject("Hand").transform;
        hand.parent = owner.transform;
        // The hand sits 0.8 behind its owner in the owner's local space, so it turns with the
        // owner; a segment centred on it is 0.8 away, the sum of two 0.4 radii.
        hand.localPosition = new Vector3(0, 0, -0.8f);
        return hand;
    }

    // The screen's MenuManager, and the handler that its buttons call.
    private static UIButtonInputHandler Menu()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<MenuManager>();
        return canvas.AddComponent<UIButtonInputHandler>();
    }

    private static void Button(string name, UnityAction onClick) => new GameObject(name).AddComponent<Button>().onClick.AddListener(onClick);

    private static TextMeshProUGUI Text(string name) => new GameObject(name).AddComponent<TextMeshProUGUI>();
}
