/*
 * Runs the built game as a separate process for each scenario, typing commands into its standard
 * input and pointing its save folder at a fresh temporary directory through an environment
 * variable. Everything printed comes back as one string, which is cut into the blocks that each
 * `look` prints, each starting with "scene ". Helpers then pull names, positions and food counts
 * out of those blocks with regular expressions. Scenarios that check saved scores run the game
 * twice on the same folder, so the second run reads what the first one wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests
{
    // Runs the start with these typed commands and a data folder, and returns what it printed.
    private static string Play(string data, params string[] commands) => Start(data, new string[0], commands);

    private static string Start(string data, string[] arguments, string[] commands)
    {
        // Extra arguments go after the game's own path, so an empty array starts a normal run and
        // { "il2cpp", dir } starts the tool mode checked at the end.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Caterpillar.dll") }.Concat(arguments))
            { RedirectStandardInput = true, RedirectStandardOutput = true };
        // Saved settings and scores go to this folder, which keeps each test apart from the
        // others.
        start.Environment["PERSISTENT_DATA_PATH"] = data;
        using Process game = Process.Start(start);
        // Commands are sent one per line, and closing the input then marks the end of the run.
        game.StandardInput.Write(string.Join("\n", commands));
        game.StandardInput.Close();
        // Reading all output before waiting means the game cannot stall on a full output pipe
        // while the test waits for it to exit.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    private static string NewFolder() => Directory.CreateTempSubdirectory("caterpillar").FullName;

    // What each `look` showed, and the last one.
    private static string[] Looks(string output) => output.Split("scene ").Skip(1).ToArray();

    /// <summary>
    /// The split drops any text before the first "scene ": "x scene A.. scene B.." gives ["A..",
    /// "B.."], so the last item is the final look.
    /// </summary>
    private static string LastLook(string output) => Looks(output).Last();

    private static (float x, float z) Position(string look, string name)
    {
        // Only the first and third coordinates are captured: "Head at (2.64, 0.00, 0.64)" gives
        // (2.64, 0.64).
        Match at = Regex.Match(look, Regex.Escape(name) + @" at \((\S+), \S+, (\S+)\)");
        return (float.Parse(at.Groups[1].Value), float.Parse(at.Groups[2].Value));
    }

    /// <summary>
    /// Multiline lets ^ match at every line start, so each Leaf or Berry line counts once.
    /// </summary>
    private static int Foods(string look) => Regex.Matches(look, @"^(Leaf|Berry)\(Clone\) at", RegexOptions.Multiline).Count;

    // Round a figure eight through the four food cells: right-hand circle, then left-hand circle.
    private static readonly string[] EatAll = { "click Start", "axis Horizontal 0.3183", "wait 6.28", "axis Horizontal -0.3183", "wait 6.28" };

    [Fact]
    public void MainMenuButtonsOpenTheirScreens()
    {
        // Only looks print a scene line, so the five names match the five looks, and the clicks
        // between them are not recorded.
        string output = Play(NewFolder(), "look", "click Settings", "look", "click Return", "click HighScores", "look",
            "click Return", "look", "click Start", "look");
        string[] scenes = Regex.Matches(output, @"^scene (\w+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "MainMenu", "Settings", "HighScores", "MainMenu", "Caterpillar" }, scenes);
    }

    [Fact]
    public void TyposAreSaidInOneLineAndTheRunGoesOn()
    {
        string output = Play(NewFolder(), "jump", "click Nowhere", "wait soon", "click Settings", "look");
        // Each bad command prints its own line in the order typed, and the later Settings click
        // still runs.
        Assert.Contains("unknown command: jump\nunknown object: Nowhere\nnot a number: wait soon\n", output);
        Assert.Contains("scene Settings", output);
    }

    [Fact]
    public void SettingsScreenShowsSavesAndReturnsWithoutStoring()
    {
        string output = Play(NewFolder(), "click Settings", "look", "slider Speed 50.5", "look", "click Save",
            "click Settings", "look", "slider TotalTime 45", "click Return", "click Settings", "look");
        // looks[0] shows the defaults and looks[1] shows a moved slider. looks[2] shows the saved
        // value after reopening, and looks[3] shows that Return dropped the TotalTime change while
        // the saved Speed stayed.
        string[] looks = Looks(output);
        Assert.Contains("Speed: 33\nStopTime: 25\nTotalTime: 30\nMaxLevels: 3\nSpeedLabel: 33.0x\nStopTimeLabel: 25.0x\nTotalTimeLabel: 30s\nMaxLevelsLabel: 3\n", looks[0]);
        Assert.Contains("SpeedLabel: 50.5x", looks[1]);
        Assert.Contains("Speed: 50.5", looks[2]);
        Assert.Contains("TotalTimeLabel: 30s", looks[3]);
        Assert.Contains("SpeedLabel: 50.5x", looks[3]);
    }

    [Fact]
    public void HighScoreScreenShowsTheSavedRowsOrWritesZeroRows()
    {
        string saved = NewFolder();
        File.WriteAllText(Path.Combine(saved, "highscore.dat"),
            "{\"Scores\":[{\"Points\":9,\"Date\":\"2026-01-02\"},{\"Points\":7,\"Date\":\"2026-03-04\"},{\"Points\":5,\"Date\":\"2026-05-06\"}]}");
        // Saved rows are shown in file order, numbered from 1.
        Assert.Contains("Points1: 9\nDate1: 2026-01-02\nPoints2: 7\nDate2: 2026-03-04\nPoints3: 5\nDate3: 2026-05-06\n",
            Play(saved, "click HighScores", "look"));

        string empty = NewFolder();
        // With no file, three zero rows with empty dates are shown, and the file is written
        // (checked next).
        Assert.Contains("Points1: 0\nDate1: \nPoints2: 0\nDate2: \nPoints3: 0\nDate3: \n", Play(empty, "click HighScores", "look"));
        Assert.True(File.Exists(Path.Combine(empty, "highscore.dat")));

        // A file without scores shows placeholders.
        string broken = NewFolder();
        File.WriteAllText(Path.Combine(broken, "highscore.dat"), "{}");
        Assert.Contains("Points1: ???\nDate1: ???\n", Play(broken, "click HighScores", "look"));
    }

    [Fact]
    public void WorldStartsWithFoodOnEachCellAndTheClockRunning()
    {
        // Looks fall at 1 s, 1.5 s and 3 s after Start, so the 30 s clock reads 0:29 and then
        // 0:27.
        string output = Play(NewFolder(), "click Start", "wait 1", "look", "wait 0.5", "look", "wait 1.5", "look");
        string[] looks = Looks(output);
        Assert.Equal(4, Foods(looks[0]));
        foreach (string cell in new[] { "(-2.00, 0.50, -2.00)", "(-2.00, 0.50, 2.00)", "(2.00, 0.50, -2.00)", "(2.00, 0.50, 2.00)" })
            Assert.Contains("(Clone) at " + cell, looks[0]);
        // At 1.5 s the food at (2, 2) sits at height 0.00 instead of its starting 0.50.
        Assert.Contains("(Clone) at (2.00, 0.00, 2.00)", looks[1]); // Food bobs.
        Assert.Contains("Time: TIME: 0:29", looks[0]);
        Assert.Contains("Time: TIME: 0:27", looks[2]);

        // A map with odd sides has a cell for each food too.
        UnityEngine.GameObject odd = new UnityEngine.GameObject("Odd");
        odd.AddComponent<UnityEngine.Grid>();
        Map map = odd.AddComponent<Map>();
        foreach (string side in new[] { "length", "height" })
            typeof(Map).GetField(side, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(map, 3);
        Assert.Equal(9, map.GetMapPositions().Distinct().Count());
    }

    [Fact]
    public void HealthBarFallsFromGreenToYellowToRed()
    {
        // Looks at 1 s, 20 s and 27 s catch the bar in each colour band as its fill drops.
        string output = Play(NewFolder(), "click Start", "wait 1", "look", "wait 19", "look", "wait 7", "look");
        string[] looks = Looks(output);
        Assert.Contains("HealthFill: fill 1.00 RGBA(0.000, 1.000, 0.000, 1.000)", looks[0]);
        Assert.Contains("HealthFill: fill 0.43 RGBA(1.000, 1.000, 0.000, 1.000)", looks[1]);
        Assert.Contains("HealthFill: fill 0.22 RGBA(1.000, 0.000, 0.000, 1.000)", looks[2]);
    }

    [Fact]
    public void HeadTurnsWithTheAxisAndTheSegmentFollows()
    {
        // Full turn for 0.5 s, then straight for 1 s, then full turn again for 3 s and 1 s more.
        string[] looks = Looks(Play(NewFolder(), "click Start", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "wait 1", "look",
            "axis Horizontal 1", "wait 3", "look", "wait 1", "look"));
        (float x, float z) head = Position(looks[0], "Head"), segment = Position(looks[0], "Segment");
        Assert.Equal(2.64, head.x, 0.1);     // A quarter turn to the right, then straight on along +x.
        Assert.Equal(0.64, head.z, 0.1);
        // The segment stays between 1 and 1.5 units behind the head.
        Assert.InRange(MathF.Sqrt(MathF.Pow(head.x - segment.x, 2) + MathF.Pow(head.z - segment.z, 2)), 1f, 1.5f);
        // While the head circles within the segment distance, the segment rests.
        Assert.Equal(Position(looks[1], "Segment"), Position(looks[2], "Segment"));
        Assert.NotEqual(Position(looks[1], "Head"), Position(looks[2], "Head"));
    }

    [Fact]
    public void EatingFoodRemovesItAndGrowsTheCaterpillar()
    {
        // Steering at 0.3183 for 3 s reaches one food, which raises the count from 2 to 3 and adds
        // exactly one cloned segment.
        string look = LastLook(Play(NewFolder(), "click Start", "axis Horizontal 0.3183", "wait 3", "look"));
        Assert.Equal(3, Foods(look));
        Assert.Contains("CURRENT BUGS: 3", look);
        Assert.Single(Regex.Matches(look, @"Segment\(Clone\) at"));
    }

    [Fact]
    public void BitingASegmentCutsTheCaterpillarButNotTheOneBehindTheHead()
    {
        string data = NewFolder();
        // A full-lock circle for 4 s passes the first segment and leaves the count at its starting
        // 2.
        Assert.Contains("CURRENT BUGS: 2", LastLook(Play(data, "click Start", "axis Horizontal 1", "wait 4", "look")));

        // The circle eats food and grows the caterpillar, and the tight turn then bites a grown
        // segment. Every cloned segment is gone and the count is back to 2.
        string look = LastLook(Play(data, "click Start", "axis Horizontal 0.3183", "wait 6.28", "axis Horizontal 1", "wait 2", "look"));
        Assert.Contains("CURRENT BUGS: 2", look);
        Assert.DoesNotContain("Segment(Clone)", look);
    }

    [Fact]
    public void TimeOverLosesAndSavesTheScore()
    {
        string data = NewFolder();
        File.WriteAllText(Path.Combine(data, "highscore.dat"),
            "{\"Scores\":[{\"Points\":5,\"Date\":\"a\"},{\"Points\":1,\"Date\":\"b\"},{\"Points\":0,\"Date\":\"c\"}]}");
        // Waiting 31 s runs past the 30 s clock.
        Assert.Contains("GameOver: GAME OVER: \nYOU LOST", LastLook(Play(data, "click Start", "wait 31", "look")));
        // A lost run still scores 2 and is ranked into the saved rows: 5, 1, 0 become 5, today's
        // 2, 1, and the 0 row drops off.
        Assert.Contains("Points1: 5\nDate1: a\nPoints2: 2\nDate2: " + DateTime.Today.ToString("yyyy-MM-dd") + "\nPoints3: 1\nDate3: b",
            Play(data, "click HighScores", "look"));
    }

    [Fact]
    public void EatingAllFoodWinsForGoodAndSavesTheScore()
    {
        string data = NewFolder();
        // After all four foods are eaten, waiting 40 s past the clock still leaves the win shown.
        string look = LastLook(Play(data, EatAll.Concat(new[] { "wait 40", "look" }).ToArray()));
        Assert.Contains("GameOver: GAME OVER: \nYOU WON!", look);
        Assert.Equal(0, Foods(look));
        // The score is 2 + 4 foods = 6, and the empty folder's zero rows fill the places below it.
        Assert.Contains("Points1: 6\nDate1: " + DateTime.Today.ToString("yyyy-MM-dd") + "\nPoints2: 0",
            Play(data, "click HighScores", "look"));
    }

    [Fact]
    public void Il2CppSysrootGivesItsArgumentsAndTheToolchainNone()
    {
        string dir = NewFolder();
        // The folder given after "il2cpp" becomes the root for every sysroot path, and the
        // toolchain line lists no arguments. No commands are typed in this mode.
        Assert.Equal(
            $"Unity.Sysroot.Linux_x86_64: host Linux x86_64, target Linux x86_64, Initialize True\n" +
            $"  --forcerebuild\n  --chroot-path={dir}/chroot\n  --cross-toolchain-path={dir}/chroot/usr\n" +
            $"  --additional-libraries=\"{dir}/chroot/usr/lib/x86_64-linux-gnu/atomic.o\"\n" +
            $"  --additional-libraries={dir}/chroot/usr/lib/x86_64-linux-gnu/libstdc++.a\n" +
            "ToolchainWin-x86_64-Linux-x86_64: host Windows x86_64, target Linux x86_64, Initialize True\n",
            Start(dir, new[] { "il2cpp", dir }, new string[0]));
    }
}
