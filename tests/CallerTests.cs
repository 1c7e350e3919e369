using System.IO;
using System.Reflection;
using ConfigsParser;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's scripts run in this process by the engine stand-in, one test at a time.
/// </summary>
static class Scene {
    /// <summary>
    /// The scene left by the test before stands still in the frame that loads the next one.
    /// </summary>
    public static void Load(string level) {
        Scenes.Register();
        Time.timeScale = 0;
        Application.LoadLevel(level);
        Engine.Frame();
        Time.timeScale = 1;
    }

    public static void Run(float seconds) {
        for (float t = 0; t < seconds; t += Engine.frameTime) {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Runs WebParseJsonConfig on the config files of the folder, as the start scene does.
    /// </summary>
    public static void ParseConfig(string folder) {
        string shipped = Resources.folder;
        Resources.folder = folder;
        try {
            WebParseJsonConfig.instance = null;
            Engine.quitRequested = false;
            Engine.RegisterScene("Config", () => new GameObject("WebParseJsonConfig").AddComponent<WebParseJsonConfig>());
            Application.LoadLevel("Config");
            Run(0.1f);
        } finally {
            Resources.folder = shipped;
        }
    }
}

[Collection("engine")]
public class CallerJobs {
    [Fact]
    public void WordsGiveTheTextsOfTheChosenLanguageAndErrorForAMissingKey() {
        Words.SetLocalization("EN");
        Assert.Equal("EN", Words.GetLocalization());
        Assert.Equal(SystemLanguage.English, Words.GetSystemLanguage());
        Assert.Equal("Settings", Words.GetWords("Settings"));
        Words.SetLocalization("RU");
        Assert.Equal(SystemLanguage.Russian, Words.GetSystemLanguage());
        Assert.Equal("Настройки", Words.GetWords("Settings"));
        Assert.Equal("ERROR!", Words.GetWords("nothing"));
    }

    /// <summary>
    /// As on a fresh start, the parse has not ended when the callback is handed in.
    /// </summary>
    [Fact]
    public void ShippedConfigLoadsBothPartsAndRunsTheCallbackOnceAtTheEnd() {
        typeof(WebParseJsonConfig).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        int called = 0;
        WebParseJsonConfig.isParseEnd(() => called++);
        Assert.Equal(0, called);
        Scene.ParseConfig(Resources.folder);
        Assert.Equal(1, called);
        Assert.NotNull(WebParseJsonConfig.GetBuildParams());
        Assert.Equal(new[] { "EN", "RU" }, WebParseJsonConfig.GetProjectInfo().availableLanguages);
    }
}
