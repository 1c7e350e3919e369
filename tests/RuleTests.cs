/*
 * Rules loads scenes of the game in this process through Scene, sets the scripts' static fields
 * and engine state by hand, runs frames and reads statics and components back. Its tests share the
 * engine collection with the other in-process tests, so they never run at the same time on the one
 * engine. Config and word rules write files to a temp folder and point Resources at it. SwipeRules
 * instead plays a separate game process a test, as the job tests do.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ConfigsParser;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, through the same scripts.
/// </summary>
[Collection("engine")]
public class Rules {
    [Theory]
    [InlineData("am_project", "\"orientation\": \"p\",", "")]
    [InlineData("am_builds", "\"unlock\": false", "\"unlock\": \"false\"")]
    [InlineData("am_project", "\"x\": \"center\"", "\"x\": \"middle\"")]
    [InlineData("am_builds", "\"bundle\": \"com.example.diving\"", "\"bundle\": \"\"")]
    public void ABadConfigFieldQuitsAndLeavesOnlyItsPartNotLoaded(string file, string field, string bad) {
        // The whole shipped config set is copied, so only the one replaced field differs.
        string folder = Directory.CreateTempSubdirectory().FullName;
        foreach (string shipped in Directory.GetFiles(Resources.folder)) {
            File.Copy(shipped, Path.Combine(folder, Path.GetFileName(shipped)));
        }
        string path = Path.Combine(folder, file + ".json");
        // This guards the replacement: if the shipped text no longer held the field, Replace would
        // change nothing and the test would check an unbroken file.
        Assert.Contains(field, File.ReadAllText(path));
        File.WriteAllText(path, File.ReadAllText(path).Replace(field, bad));
        Scene.ParseConfig(folder);
        Assert.True(Engine.quitRequested);
        // Only the broken file's part comes back null; the other part still loads.
        Assert.Equal(file == "am_project", WebParseJsonConfig.GetProjectInfo() == null);
        Assert.Equal(file == "am_builds", WebParseJsonConfig.GetBuildParams() == null);
    }

    [Fact]
    public void AWordLineNeedsFourQuotedPartsAndTheFirstOfAKeyStays() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(folder, "WORDS"));
        // 'b' = broken lacks the quotes around its value, so b is not read; a appears twice and
        // the first text must win.
        File.WriteAllText(Path.Combine(folder, "WORDS", "XX.txt"), "'a' = 'first'\n'b' = broken\n'a' = 'second'\n");
        string shipped = Resources.folder;
        Resources.folder = folder;
        try {
            Words.SetLocalization("XX");
            Assert.Equal("first", Words.GetWords("a"));
            Assert.Equal("ERROR!", Words.GetWords("b"));
        } finally {
            Resources.folder = shipped;
        }
    }

    [Theory]
    [InlineData("EN RU", "RU")]
    [InlineData("EN", "EN")]
    [InlineData("", "DE")]
    public void TheDeviceLanguageIsTakenOnlyWhenListedAndAnEmptyListKeepsTheCurrentOne(string listed, string chosen) {
        CultureInfo device = CultureInfo.CurrentUICulture;
        // The device culture is Russian only while the component is created, and the real one is
        // restored afterward.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        try {
            new GameObject("WordsSelectLanguage").AddComponent<WordsSelectLanguage>();
        } finally {
            CultureInfo.CurrentUICulture = device;
        }
        Words.SetLocalization("DE");
        WordsSelectLanguage.SetWords(listed.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        // With EN RU listed the device's RU is taken; with only EN it is EN; with none the DE set
        // just before stays.
        Assert.Equal(chosen, Words.GetLocalization());
    }

    [Theory]
    [InlineData("music")]
    [InlineData("sound")]
    public void UnmuteGivesPoint4WhenTheSavedLevelIsUnderPoint15(string button) {
        Scene.Load("StartMenu");
        // Two clicks mute and then unmute; a saved 0.1 is under 0.15, so unmuting gives 0.4
        // instead.
        UIVolumeMusic.playM = 0.1f;
        UIVolumeSound.playS = 0.1f;
        Engine.SendMessage(GameObject.Find(button), "OnClick", null);
        Engine.SendMessage(GameObject.Find(button), "OnClick", null);
        Assert.Equal(0.4f, button == "music" ? UIVolumeMusic.playM : UIVolumeSound.playS);
    }

    [Fact]
    public void ANegativeCountShowsZeroAndResetsThePearls() {
        Scene.Load("BaseLevel");
        // One frame lets the level's scripts start before the counts are set; the next frame shows
        // them.
        Engine.Frame();
        GameCaunutManager.finalpearls = -1;
        GameCaunutManager.finalfishcnt = 2;
        Engine.Frame();
        Assert.Equal("0", GameObject.Find("pcntLabel").GetComponent<UILabel>().text);
        Assert.Equal("0", GameObject.Find("fishcntLabel").GetComponent<UILabel>().text);
        Assert.Equal(0, GameCaunutManager.finalpearls);
    }

    /// <summary>
    /// The camera goes through the depths in turn; the deepest band ends the way down, and a
    /// marker faded on it comes back on the way up.
    /// </summary>
    [Theory]
    [InlineData("TutorialLevel", "20", "m5 m6")]
    [InlineData("TutorialLevel", "27", "m4 m5 m6")]
    [InlineData("BaseLevel", "186", "m2 m3 m6")]
    [InlineData("TutorialLevel", "27 47 27", "m5 m6")]
    [InlineData("BaseLevel", "186 233 150", "m2 m6")]
    public void MarkersFadeByTheDepthBandsOfEachLevelAndComeBackOnTheWayUp(string level, string depths, string faded) {
        Scene.Load(level);
        Scene.Run(2);
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        // The camera no longer follows the player, so it stays at each depth placed below.
        camera.GetComponent<CameraFollow2D>().enabled = false;
        foreach (string depth in depths.Split(' ')) {
            // Each depth is held for one second; for BaseLevel 186, 233 and then 150, going up
            // from 233 to 150 brings m3 back while m6 stays faded.
            camera.transform.localPosition = new Vector3(0, -Game.Number(depth), 0);
            Scene.Run(1);
        }
        string[] shown = Enumerable.Range(1, 6).Select(i => "m" + i)
            .Where(m => GameObject.Find(m).GetComponent<UISprite>().color.a == 0.15f).OrderBy(m => m).ToArray();
        Assert.Equal(faded, string.Join(" ", shown));
    }

    [Fact]
    public void ARockCostsOnePearlAndStartsTheWayBack() {
        Scene.Load("BaseLevel");
        Scene.Run(2);
        GameCaunutManager.finalpearls = 3;
        // Placing the player on the rock gives one trigger in the next frame, which takes one
        // pearl, 3 to 2.
        GameObject.FindGameObjectWithTag("Player").transform.position = GameObject.Find("rock1").transform.position;
        Engine.Frame();
        Assert.Equal(2, GameCaunutManager.finalpearls);
        Assert.True(RockManager.isFishingGo);
    }

    [Fact]
    public void FishAreCaughtOnlyWhileFishing() {
        Scene.Load("BaseLevel");
        Scene.Run(2);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Transform fish = GameObject.Find("Fish5").transform;
        fish.position = player.position;
        Engine.Frame();
        Assert.Equal("Middleground", fish.parent.name);
        // The fish moves away so the pair stops touching; otherwise putting it back would bring no
        // new trigger, since only new pairs start one.
        fish.position = player.position + new Vector3(3, 0, 0);
        Engine.Frame();
        Fish.isFishingNow = true;
        fish.position = player.position;
        Engine.Frame();
        Assert.Equal("PlayerObj", fish.parent.name);
        Assert.True(GameCaunutManager.finalfishcnt > 0);
    }
}

/// <summary>
/// Each test plays its own game process, outside the engine collection.
/// </summary>
public class SwipeRules {
    [Fact]
    public void AWrongSwipeGivesTheBoot() {
        using (Game game = new Game()) {
            game.Do(Game.ToQuest);
            // A swipe against the arrow loses the quest; the boot is then carried by the player
            // and the timer stops.
            Assert.Contains("analytics: LevelLose BaseLevel QuestMode", game.Swipe(false) + game.Do("wait 1"));
            Check.Shows(game, "boot", "parent PlayerObj");
            Check.Shows(game, "box", "parent Middleground");
            Check.Shows(game, "Timer", "stopped timer");
        }
    }

    [Fact]
    public void TheTimeoutEndsTheQuestWithNoPrize() {
        using (Game game = new Game()) {
            game.Do(Game.ToQuest);
            // Seven seconds with no swipe run out the quest: it ends with neither win nor loss,
            // the arrow moves off to x 5000 and the player rises.
            string played = game.Do("wait 7");
            Assert.Contains("Конец квеста Event", played);
            Assert.DoesNotContain("LevelWin", played);
            Assert.DoesNotContain("LevelLose", played);
            Check.Shows(game, "boot", "parent Middleground");
            Check.Shows(game, "box", "parent Middleground");
            Check.Shows(game, "Timer", "stopped timer");
            Check.Shows(game, "Swipe", "position (5000, ");
            Check.Shows(game, "PlayerObj", "velocity (0, 3)");
            game.Do("wait 10");
            Assert.True(game.Count("fishcntLabel") > 0);
        }
    }
}
