using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The game started as a player starts it, in a process of its own since its statics live as long
/// as the process: typed commands go in, and what the game prints for them comes back.
/// </summary>
sealed class Game : IDisposable {
    public const string ToTutorial = "wait 2\ntap PlayButton\nwait 3";
    public const string ToTutorialQuest = ToTutorial + "\ntap leftPanel\nwait 2\ntap leftPanel\nwait 8";
    public const string ToMenu = "tap PauseButton\ntap MainMenuButton\nwait 2";
    /// <summary>
    /// From the menu after a first play: the level window, then the main level.
    /// </summary>
    public const string PlayNow = "tap PlayButton\nwait 1.5\ntap PlayNowButton\nwait 2";
    /// <summary>
    /// The tutorial on a first play, back to the menu, then the main level.
    /// </summary>
    public const string ToBaseLevel = ToTutorial + "\n" + ToMenu + "\n" + PlayNow;
    public const string ToQuest = ToBaseLevel + "\nwait 71";

    readonly Process process;

    public Game(string language = "en_US.UTF-8") {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"));
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.Environment["LANG"] = language;
        start.Environment["LC_ALL"] = language;
        start.Environment["RANDOM_SEED"] = "1";
        process = Process.Start(start);
    }

    /// <summary>
    /// Runs the commands, one a line, and returns what the game printed meanwhile.
    /// </summary>
    public string Do(string commands) {
        process.StandardInput.WriteLine(commands + "\nshow ~");
        StringBuilder text = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != "~: no such object") {
            text.AppendLine(line);
        }
        return text.ToString();
    }

    public float Y(string name) {
        return Number(Regex.Match(Do("show " + name), @"position \([^,]+, ([^,]+),").Groups[1].Value);
    }

    public static float Number(string text) {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The number a counter label shows.
    /// </summary>
    public int Count(string label) {
        return int.Parse(Regex.Match(Do("show " + label), "text \"(-?\\d+)\"").Groups[1].Value);
    }

    /// <summary>
    /// Each of the 200 fish as shown: its name, x, parent and x velocity.
    /// </summary>
    public Match[] Fish() {
        string shown = Do(string.Join("\n", Enumerable.Range(5, 200).Select(i => "show Fish" + i)));
        return Regex.Matches(shown, @"(Fish\d+): \S+ position \(([^,]+),.* parent (\S+)\n  Fish\n  Rigidbody2D velocity \(([^,]+),").ToArray();
    }

    public string Wait(float seconds) {
        return Do("wait " + seconds.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Swipes the way the arrow asks for, or the opposite way; a slanted swipe also goes 75 px aside.
    /// </summary>
    public string Swipe(bool right, bool slanted = false) {
        int angle = int.Parse(Regex.Match(Do("show Swipe"), @"rotation (\S+)").Groups[1].Value);
        string[] moves = slanted ? new[] { "75 100", "-100 75", "75 -100", "100 75" } : new[] { "0 100", "-100 0", "0 -100", "100 0" };
        int way = (angle / 90 + 4) % 4;
        return Do("swipe " + moves[right ? way : (way + 2) % 4] + "\nwait 0.5");
    }

    /// <summary>
    /// Plays the way to a quest, swipes the five ways the arrows ask for and waits for the prize.
    /// </summary>
    public string WinQuest(string way = ToQuest, bool slanted = false) {
        string played = Do(way);
        for (int i = 0; i < 5; i++) {
            played += Swipe(true, slanted);
        }
        return played + Do("wait 1");
    }

    /// <summary>
    /// In the main level, steers into the first rock from about 2.5 above it.
    /// </summary>
    public string HitRock() {
        Wait((Y("Main Camera") - Y("rock1") - 2.05f) / 3);
        return Do("tap leftPanel\nwait 1");
    }

    public void Dispose() {
        process.StandardInput.Close();
        process.WaitForExit();
    }
}

static class Check {
    public static void Shows(Game game, string name, params string[] parts) {
        string shown = game.Do("show " + name);
        foreach (string part in parts) {
            Assert.Contains(part, shown);
        }
    }
}
