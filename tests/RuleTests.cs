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
        string folder = Directory.CreateTempSubdirectory().FullName;
        foreach (string shipped in Directory.GetFiles(Resources.folder)) {
            File.Copy(shipped, Path.Combine(folder, Path.GetFileName(shipped)));
        }
        string path = Path.Combine(folder, file + ".json");
        Assert.Contains(field, File.ReadAllText(path));
        File.WriteAllText(path, File.ReadAllText(path).Replace(field, bad));
        Scene.ParseConfig(folder);
        Assert.True(Engine.quitRequested);
        Assert.Equal(file == "am_project", WebParseJsonConfig.GetProjectInfo() == null);
        Assert.Equal(file == "am_builds", WebParseJsonConfig.GetBuildParams() == null);
    }

    [Fact]
    public void AWordLineNeedsFourQuotedPartsAndTheFirstOfAKeyStays() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(folder, "WORDS"));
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
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        try {
            new GameObject("WordsSelectLanguage").AddComponent<WordsSelectLanguage>();
        } finally {
            CultureInfo.CurrentUICulture = device;
        }
        Words.SetLocalization("DE");
        WordsSelectLanguage.SetWords(listed.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal(chosen, Words.GetLocalization());
    }

    [Theory]
    [InlineData("music", 0.3f, 0.3f)]
    [InlineData("sound", 0.1f, 0.4f)]
    public void MuteSavesTheLevelAndUnmuteRestoresItOrPoint4UnderPoint15(string button, float level, float restored) {
        Scene.Load("StartMenu");
        UIVolumeMusic.playM = level;
        UIVolumeSound.playS = level;
        Engine.SendMessage(GameObject.Find(button), "OnClick", null);
        Assert.Equal(0f, button == "music" ? UIVolumeMusic.playM : UIVolumeSound.playS);
        Engine.SendMessage(GameObject.Find(button), "OnClick", null);
        Assert.Equal(restored, button == "music" ? UIVolumeMusic.playM : UIVolumeSound.playS);
    }

    [Fact]
    public void ANegativeCountShowsZeroAndResetsThePearls() {
        Scene.Load("BaseLevel");
        Engine.Frame();
        GameCaunutManager.finalpearls = -1;
        GameCaunutManager.finalfishcnt = 2;
        Engine.Frame();
        Assert.Equal("0", GameObject.Find("pcntLabel").GetComponent<UILabel>().text);
        Assert.Equal("0", GameObject.Find("fishcntLabel").GetComponent<UILabel>().text);
        Assert.Equal(0, GameCaunutManager.finalpearls);
    }

    [Theory]
    [InlineData("TutorialLevel", 20, "m5 m6")]
    [InlineData("TutorialLevel", 27, "m4 m5 m6")]
    [InlineData("BaseLevel", 186, "m2 m3 m6")]
    public void MarkersFadeByTheDepthBandsOfEachLevel(string level, float depth, string faded) {
        Scene.Load(level);
        Scene.Run(2);
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        camera.GetComponent<CameraFollow2D>().enabled = false;
        camera.transform.localPosition = new Vector3(0, -depth, 0);
        Scene.Run(1);
        string[] shown = Enumerable.Range(1, 6).Select(i => "m" + i)
            .Where(m => GameObject.Find(m).GetComponent<UISprite>().color.a == 0.15f).OrderBy(m => m).ToArray();
        Assert.Equal(faded, string.Join(" ", shown));
    }

    [Fact]
    public void ARockCostsOnePearlAndStartsTheWayBack() {
        Scene.Load("BaseLevel");
        Scene.Run(2);
        GameCaunutManager.finalpearls = 3;
        GameObject.FindGameObjectWithTag("Player").transform.position = GameObject.Find("rock1").transform.position;
        Engine.Frame();
        Assert.Equal(2, GameCaunutManager.finalpearls);
        Assert.True(RockManager.isFishingGo);
    }

    [Fact]
    public void FishAreCaughtOnlyWhileFishingAndSetFreeAfter() {
        Scene.Load("BaseLevel");
        Scene.Run(2);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Transform fish = GameObject.Find("Fish5").transform;
        fish.position = player.position;
        Engine.Frame();
        Assert.Equal("Middleground", fish.parent.name);
        fish.position = player.position + new Vector3(3, 0, 0);
        Engine.Frame();
        Fish.isFishingNow = true;
        fish.position = player.position;
        Engine.Frame();
        Assert.Equal("PlayerObj", fish.parent.name);
        Assert.True(GameCaunutManager.finalfishcnt > 0);
        Fish.isFishingNow = false;
        Engine.Frame();
        Assert.Equal("Middleground", fish.parent.name);
    }
}

public class SwipeRules {
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AWrongSwipeOrTheTimeoutGivesTheBoot(bool wrongSwipe) {
        using (Game game = new Game()) {
            game.Do(Game.ToQuest);
            string played = (wrongSwipe ? game.Swipe(false) : game.Do("wait 6")) + game.Do("wait 1");
            Assert.Contains("analytics: LevelLose BaseLevel QuestMode", played);
            Check.Shows(game, "boot", "parent PlayerObj");
            Check.Shows(game, "box", "parent Middleground");
            Check.Shows(game, "Timer", "stopped timer");
        }
    }
}
