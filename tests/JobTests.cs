using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One test a job of JOBS.md, each played from the start as a player types it.
/// </summary>
public class MenuJobs {
    [Theory]
    [InlineData("ru_RU.UTF-8", "Пауза")]
    [InlineData("de_DE.UTF-8", "Pause")]
    public void StartOpensTheMenuAndChoosesTheDeviceLanguageForTheNextScene(string language, string pause) {
        using (Game game = new Game(language)) {
            game.Do("wait 2");
            Check.Shows(game, "PlayButton", "scale (1, 1, 1)");
            Check.Shows(game, "Logo", "position (0, -93, 0)");
            Check.Shows(game, "SoundControl", "playing menu music loop");
            Check.Shows(game, "pearlLabel", "text \"0\"");
            Check.Shows(game, "SettingsLabel", "text \"Settings\"");
            game.Do("tap PlayButton\nwait 3");
            Check.Shows(game, "pauseLabel", "text \"" + pause + "\"");
        }
    }

    [Fact]
    public void SettingsButtonOpensAndSettingsBackButtonClosesTheWindow() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1");
            Check.Shows(game, "SettingsWin", "position (0, -10, 0)");
            game.Do("tap SettingsBackButton\nwait 1");
            Check.Shows(game, "SettingsWin", "position (0, -2051, 0)");
        }
    }

    [Fact]
    public void MusicSliderSetsAndSavesTheMusicVolume() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1\nslide SettingsWin/Music/Slider 0.3");
            Check.Shows(game, "SoundControl", "volume 0.3 playing menu music");
            game.Do("tap SettingsBackButton\nwait 1\ntap PlayButton\nwait 3\ntap PauseButton\ntap MainMenuButton\nwait 2");
            Check.Shows(game, "SettingsWin/Music/Slider", "value 0.3");
        }
    }

    [Fact]
    public void SoundSliderSetsTheSoundsAndTheNextSceneAppliesIt() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1\nslide SettingsWin/Sound/Slider 0.2");
            Check.Shows(game, "PlayButton", "AudioSource volume 0.2");
            game.Do("tap SettingsBackButton\nwait 1\ntap PlayButton\nwait 3");
            Check.Shows(game, "PauseButton", "AudioSource volume 0.2");
        }
    }

    [Fact]
    public void MusicButtonMutesAndUnmutesToTheSavedLevel() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1\ntap music\nwait 0.1");
            Check.Shows(game, "SoundControl", "volume 0 playing");
            Check.Shows(game, "music", "sprite b_music-off");
            game.Do("tap music\nwait 0.1");
            Check.Shows(game, "SoundControl", "volume 0.5 playing");
            Check.Shows(game, "music", "sprite b_music ");
        }
    }

    [Fact]
    public void ShopButtonOpensTheShopWithThePearlsAndShopBackButtonClosesIt() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap ShopButton\nwait 1");
            Check.Shows(game, "ShopWin", "position (0, -10, 0)");
            Check.Shows(game, "Pearls", "position (0, 64.55, 0)");
            Check.Shows(game, "pearlLabel", "text \"0\"");
            game.Do("tap ShopBackButton\nwait 1");
            Check.Shows(game, "ShopWin", "position (0, -2051, 0)");
        }
    }

    [Fact]
    public void PlayLoadsTheTutorialFirstAndThenOpensTheLevelWindow() {
        using (Game game = new Game()) {
            Assert.Contains("level TutorialLevel", game.Do("wait 2\ntap PlayButton\nwait 3"));
            game.Do("tap PauseButton\ntap MainMenuButton\nwait 2\ntap PlayButton\nwait 1.5");
            Check.Shows(game, "LevelWin", "position (0, 0, 0)");
            game.Do("tap LevelWinBackButton\nwait 1");
            Check.Shows(game, "LevelWin", "position (0, -2000, 0)");
            Assert.Contains("level TutorialLevel", game.Do("tap PlayButton\nwait 1.5\ntap TutorialButton\nwait 1"));
            Assert.Contains("level BaseLevel", game.Do("wait 2\ntap PauseButton\ntap MainMenuButton\nwait 2\ntap PlayButton\nwait 1.5\ntap PlayNowButton\nwait 1"));
        }
    }

    [Fact]
    public void BackKeyClosesTheOpenWindowThenQuits() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1\nback\nwait 1");
            Check.Shows(game, "SettingsWin", "position (0, -2051, 0)");
            Assert.Contains("the game quit", game.Do("back"));
        }
    }
}

public class LevelJobs {
    [Fact]
    public void LevelStartDivesTheCameraThenThePlayerSinksAndTheDepthCounts() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel);
            Check.Shows(game, "PlayerObj", "velocity (0, -3)");
            game.Do("wait 3");
            float depth = -game.Y("Main Camera");
            Assert.True(depth > 20);
            Check.Shows(game, "countLabel", "text \"" + System.Math.Round(depth) + "\"");
            Check.Shows(game, "m6", "alpha 0.15");
            Check.Shows(game, "m5", "alpha 1");
        }
    }

    [Fact]
    public void TutorialTapsStartTheDiveAndResumeItAfterTheSecondWindow() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap PlayButton\nwait 3");
            Check.Shows(game, "TutorialWin", "position (0, 0, 0)");
            Check.Shows(game, "PlayerObj", "velocity (0, 0)");
            game.Do("tap leftPanel");
            Check.Shows(game, "TutorialWin", "position (0, 5000, 0)");
            game.Do("wait 2");
            Check.Shows(game, "TutorialWin", "position (0, 0, 0)");
            Check.Shows(game, "PlayerObj", "velocity (0, 0)");
            game.Do("tap leftPanel");
            Check.Shows(game, "TutorialWin", "position (0, 5000, 0)");
            Check.Shows(game, "PlayerObj", "velocity (-3.5, -3)");
        }
    }

    [Fact]
    public void EachTapTurnsThePlayer() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel + "\ntap leftPanel");
            Check.Shows(game, "PlayerObj", "velocity (3.5, -3)");
            game.Do("tap leftPanel");
            Check.Shows(game, "PlayerObj", "velocity (-3.5, -3)");
        }
    }

    [Fact]
    public void RockStartsTheWayBackWithFishingAndTheBanner() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel);
            Assert.Contains("isFishingGo = true", game.HitRock());
            Check.Shows(game, "PlayerObj", "velocity (0, 3)");
            Check.Shows(game, "GoFishingWin", "position (0, -73, 0)");
            string rock = Regex.Match(game.Do("show rock1"), @"position \([^,]+, [^,]+,").Value;
            Check.Shows(game, "DangerLabel1", rock);
        }
    }

    [Fact]
    public void FishAreSpreadAndCaughtOnTheWayBack() {
        using (Game game = new Game()) {
            game.Do(Game.ToQuest);
            Check.Shows(game, "Fish204", "active");
            Assert.Contains("no such object", game.Do("show Fish205"));
            game.Do("wait 76");
            Assert.DoesNotContain("text \"0\"", game.Do("show fishcntLabel"));
            Assert.DoesNotContain("text \"0\"", game.Do("show pcntLabel"));
        }
    }

    [Fact]
    public void FiveRightSwipesWinTheChestAndTwentyPearls() {
        using (Game game = new Game()) {
            Assert.Contains("analytics: LevelWin BaseLevel QuestMode", game.WinQuest() + game.Do("wait 1"));
            Check.Shows(game, "box", "parent PlayerObj");
            Check.Shows(game, "boot", "parent Middleground");
            Check.Shows(game, "pcntLabel", "text \"20\"");
        }
    }

    [Fact]
    public void BackAtTheSurfaceTheGameIsOverAndTryAgainBlinks() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel);
            game.HitRock();
            Assert.Contains("analytics: GameOver AllMode", game.Do("wait 8"));
            Check.Shows(game, "TryFishingWin", "position (0, 0, 0)");
            Check.Shows(game, "PlayerObj", "local (0.11, -0.58");
            Check.Shows(game, "pcntLabel", "text \"0\"");
            Check.Shows(game, "fishcntLabel", "text \"0\"");
            string blink = game.Do("show tryAgainLabel\nwait 0.5\nshow tryAgainLabel");
            Assert.Contains("UILabel (disabled) text", blink);
            Assert.Contains("UILabel text", blink);
        }
    }

    [Fact]
    public void PauseStopsTimeMusicAndTimerSoundAndPlayResumes() {
        using (Game game = new Game()) {
            game.Do(Game.ToQuest + "\ntap PauseButton");
            float y = game.Y("PlayerObj");
            game.Do("wait 1");
            Assert.Equal(y, game.Y("PlayerObj"));
            Check.Shows(game, "PauseWin", "position (0, 0, 0)");
            Check.Shows(game, "SoundControl", "volume 0 playing");
            Check.Shows(game, "Timer", "paused timer");
            game.Do("tap PlayButtonP\nwait 0.1");
            Check.Shows(game, "PauseWin", "position (0, -2974.63, 0)");
            Check.Shows(game, "SoundControl", "volume 0.5 playing");
            Check.Shows(game, "Timer", "playing timer");
        }
    }

    [Fact]
    public void RestartSavesThePearlsAndReloadsTheLevel() {
        using (Game game = new Game()) {
            game.WinQuest();
            Assert.Contains("level BaseLevel", game.Do("wait 1\ntap PauseButton\ntap RestartButton\nwait 2"));
            Check.Shows(game, "pearlLabel", "text \"20\"");
            Check.Shows(game, "box", "parent Middleground");
        }
    }

    [Fact]
    public void MainMenuSavesThePearlsAndReturnsToTheMenuMusic() {
        using (Game game = new Game()) {
            game.WinQuest();
            Assert.Contains("level StartMenu", game.Do("wait 1\ntap PauseButton\ntap MainMenuButton\nwait 2"));
            Check.Shows(game, "pearlLabel", "text \"20\"");
            Check.Shows(game, "SoundControl", "playing menu music");
        }
    }

    [Fact]
    public void BackKeyPausesAndOnTheTryWindowGoesToTheMenu() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel + "\nback");
            Check.Shows(game, "PauseWin", "position (0, 0, 0)");
            game.Do("tap PlayButtonP");
            game.HitRock();
            Assert.Contains("level StartMenu", game.Do("wait 8\nback\nwait 2"));
        }
    }

    [Fact]
    public void FocusLossPausesTheLevel() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel + "\nfocus off");
            Check.Shows(game, "PauseWin", "position (0, 0, 0)");
        }
    }

    [Fact]
    public void AdEventsAndTheBannerPauseALevelButNotTheMenu() {
        using (Game game = new Game()) {
            Assert.DoesNotContain("BunnerPause!", game.Do("wait 2\nad loaded"));
            game.Do("tap PlayButton\nwait 3");
            foreach (string ad in new[] { "ad loaded", "ad impression", "ad banner", "tap Banner" }) {
                Assert.Contains("BunnerPause!", game.Do(ad));
                Check.Shows(game, "PauseWin", "position (0, 0, 0)");
                game.Do("tap PlayButtonP");
            }
        }
    }

    [Fact]
    public void AnalyticsReportStartWinGameOverClicksAndPearls() {
        using (Game game = new Game()) {
            string played = game.WinQuest() + game.Do("wait 76\ntap TryFishingWin/MainMenuButton\nwait 2");
            foreach (string line in new[] { "StartLevel BaseLevel MainMode", "ButtonClick PlayNowButton", "LevelWin BaseLevel QuestMode", "GameOver AllMode", "LootAppend allpearls" }) {
                Assert.Contains("analytics: " + line, played);
            }
        }
    }
}
