/*
 * Each test starts the game in a process of its own through Game, types commands into it such as
 * wait, tap, swipe, slide, back, focus off and ad events, and checks the text the game prints for
 * them. Check.Shows runs one show command and needs every given part to appear in its text, so
 * expected strings match the printed form exactly, spaces and decimals included. Game objects are
 * found by name, and each test reaches its scene through the command chains Game defines. AdJobs
 * alone also runs a script in this process, after loading the menu through Scene.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of JOBS.md, each played from the start as a player types it.
/// </summary>
public class MenuJobs {
    /// <summary>
    /// German is not among the languages the shipped config lists (EN and RU, as CallerJobs
    /// checks), so that case expects the word Pause rather than a language of its own.
    /// </summary>
    [Theory]
    [InlineData("ru_RU.UTF-8", "Пауза")]
    [InlineData("de_DE.UTF-8", "Pause")]
    public void StartOpensTheMenuAndChoosesTheDeviceLanguageForTheNextScene(string language, string pause) {
        using (Game game = new Game(language)) {
            // Right after start the logo has not yet reached its resting place and the play button
            // is at scale 0; both reach their end state within the first two seconds.
            Assert.DoesNotContain("position (0, -93, 0)", game.Do("show Logo"));
            Check.Shows(game, "PlayButton", "scale (0, 0, 0)");
            game.Do("wait 2");
            Check.Shows(game, "PlayButton", "scale (1, 1, 1)");
            Check.Shows(game, "Logo", "position (0, -93, 0)");
            Check.Shows(game, "SoundControl", "playing menu music loop");
            Check.Shows(game, "pearlLabel", "text \"0\"");
            Check.Shows(game, "SettingsLabel", "text \"Settings\"");
            // The language is checked on the pause label of the level the play button loads, not
            // in the menu.
            game.Do("tap PlayButton\nwait 3");
            Check.Shows(game, "pauseLabel", "text \"" + pause + "\"");
        }
    }

    [Fact]
    public void SettingsButtonOpensAndSettingsBackButtonClosesTheWindow() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1");
            // Windows open and close by moving: -10 is the open height and -2051 is off screen.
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
            // The slider is read again after a round trip through a level, so the 0.3 must survive
            // two scene loads.
            game.Do("tap SettingsBackButton\nwait 1\ntap PlayButton\nwait 3\ntap PauseButton\ntap MainMenuButton\nwait 2");
            Check.Shows(game, "SettingsWin/Music/Slider", "value 0.3");
        }
    }

    [Fact]
    public void SoundSliderSetsAndSavesTheSoundsAndTheNextSceneAppliesIt() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1\nslide SettingsWin/Sound/Slider 0.2");
            // The sound level shows on the AudioSource of buttons, both in the menu and, after
            // loading, on the level's pause button.
            Check.Shows(game, "PlayButton", "AudioSource volume 0.2");
            game.Do("tap SettingsBackButton\nwait 1\ntap PlayButton\nwait 3");
            Check.Shows(game, "PauseButton", "AudioSource volume 0.2");
            game.Do(Game.ToMenu);
            Check.Shows(game, "SettingsWin/Sound/Slider", "value 0.2");
            Check.Shows(game, "PlayButton", "AudioSource volume 0.2");
        }
    }

    [Fact]
    public void MusicAndSoundButtonsMuteAndUnmuteToTheSavedLevel() {
        using (Game game = new Game()) {
            game.Do("wait 2\ntap SettingsButton\nwait 1\ntap music\nwait 0.1");
            // Muting sets volume 0, and unmuting returns to the saved 0.5.
            Check.Shows(game, "SoundControl", "volume 0 playing");
            Check.Shows(game, "music", "sprite b_music-off");
            game.Do("tap music\nwait 0.1");
            Check.Shows(game, "SoundControl", "volume 0.5 playing");
            // The trailing space keeps b_music from also matching b_music-off, and the space after
            // volume 0 on the sound lines keeps it from matching 0.5.
            Check.Shows(game, "music", "sprite b_music ");
            game.Do("tap sound\nwait 0.1");
            Check.Shows(game, "PlayButton", "AudioSource volume 0 ");
            Check.Shows(game, "sound", "sprite b_sound-off");
            game.Do("tap sound\nwait 0.1");
            Check.Shows(game, "PlayButton", "AudioSource volume 0.5 ");
            Check.Shows(game, "sound", "sprite b_sound ");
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
            // Do returns what was printed while its commands ran, so the level line proves which
            // scene the tap loaded.
            Assert.Contains("level TutorialLevel", game.Do("wait 2\ntap PlayButton\nwait 3"));
            // After the first play the play button opens the level window instead of loading a
            // level.
            game.Do("tap PauseButton\ntap MainMenuButton\nwait 2\ntap PlayButton\nwait 1.5");
            Check.Shows(game, "LevelWin", "position (0, 0, 0)");
            game.Do("tap LevelWinBackButton\nwait 1");
            Check.Shows(game, "LevelWin", "position (0, -2000, 0)");
            Assert.Contains("level TutorialLevel", game.Do("tap PlayButton\nwait 1.5\ntap TutorialButton\nwait 1"));
            // The wait 2 comes first so the tutorial has loaded before pausing; then Play Now
            // loads the main level.
            Assert.Contains("level BaseLevel", game.Do("wait 2\ntap PauseButton\ntap MainMenuButton\nwait 2\ntap PlayButton\nwait 1.5\ntap PlayNowButton\nwait 1"));
        }
    }

    [Fact]
    public void BackKeyClosesTheOpenWindowThenQuits() {
        using (Game game = new Game()) {
            // The first back only closes the settings window; a back with nothing open quits.
            game.Do("wait 2\ntap SettingsButton\nwait 1\nback\nwait 1");
            Check.Shows(game, "SettingsWin", "position (0, -2051, 0)");
            Assert.Contains("the game quit", game.Do("back"));
        }
    }
}

/// <summary>
/// Each test plays from a fresh process, so no pearls or settings carry over between tests.
/// </summary>
public class LevelJobs {
    [Fact]
    public void LevelStartDivesTheCameraThenThePlayerSinksAndTheDepthCounts() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel);
            // After ToBaseLevel the player sinks at 3 units a second with no sideways speed.
            Check.Shows(game, "PlayerObj", "velocity (0, -3)");
            game.Do("wait 3");
            float depth = -game.Y("Main Camera");
            // The depth is the camera's y with its sign flipped, and the counter shows it rounded
            // to a whole number.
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
            // In the tutorial the player stands still until the first tap, stops again when the
            // second window comes back after 2 seconds, and moves only after the second tap.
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
            // Each tap flips the sign of the sideways speed, here from 0 to 3.5, then to -3.5.
            Check.Shows(game, "PlayerObj", "velocity (3.5, -3)");
            game.Do("tap leftPanel");
            Check.Shows(game, "PlayerObj", "velocity (-3.5, -3)");
        }
    }

    [Fact]
    public void RockStartsTheWayBackWithFishingAndTheBanner() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel);
            // HitRock waits until the player is just above rock1 and steers into it; the hit
            // prints the fishing flag.
            Assert.Contains("isFishingGo = true", game.HitRock());
            Check.Shows(game, "PlayerObj", "velocity (0, 3)");
            Check.Shows(game, "GoFishingWin", "position (0, -73, 0)");
            // The regex keeps only the x and y of rock1's position, so DangerLabel1 must stand at
            // that same x and y.
            string rock = Regex.Match(game.Do("show rock1"), @"position \([^,]+, [^,]+,").Value;
            Check.Shows(game, "DangerLabel1", rock);
        }
    }

    [Fact]
    public void FishTurnAtTheSidesAndAreCaughtOnlyWhileFishing() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel);
            Match[] fish = game.Fish();
            // The fish are Fish5 to Fish204; Fish205 must not exist.
            Assert.Equal(200, fish.Length);
            Assert.Contains("no such object", game.Do("show Fish205"));
            // The first fish to reach x -5 swimming left turns there.
            (string name, float time) first = fish.Select(f => (name: f.Groups[1].Value, time: (Game.Number(f.Groups[2].Value) + 5) / -Game.Number(f.Groups[4].Value)))
                .Where(f => f.time > 0).OrderBy(f => f.time).First();
            // A fish at x 1 with x velocity -2 reaches -5 after (1 + 5) / 2 = 3 seconds; fish
            // swimming right give a negative time and are dropped, and the extra 0.1 s lets the
            // turn happen before the check.
            game.Wait(first.time + 0.1f);
            Assert.True(Game.Number(game.Fish().Single(f => f.Groups[1].Value == first.name).Groups[4].Value) > 0);
            // This brings the time in the level to about 71 seconds plus the extra 0.1, where
            // ToQuest also stops, so the quest is up for the wrong swipe.
            game.Wait(71 - first.time);
            game.Swipe(false);
            game.Do("wait 20");
            Assert.True(game.Count("fishcntLabel") > 0);
            // A caught fish is moved under PlayerObj, and leaving for the menu puts every fish
            // back under Middleground.
            Assert.Contains(game.Fish(), f => f.Groups[3].Value == "PlayerObj");
            game.Do("tap PauseButton\ntap MainMenuButton");
            Assert.All(game.Fish(), f => Assert.Equal("Middleground", f.Groups[3].Value));
        }
    }

    [Fact]
    public void FiveRightSwipesWinTheChestAndTwentyPearlsWhenSlantedToo() {
        using (Game game = new Game()) {
            // A slanted swipe goes 75 px aside from the asked way, and the quest must still count
            // as won.
            Assert.Contains("analytics: LevelWin BaseLevel QuestMode", game.WinQuest(Game.ToQuest, true));
            Check.Shows(game, "box", "parent PlayerObj");
            Check.Shows(game, "boot", "parent Middleground");
            // The win adds 20 pearls on top of one per fish caught.
            Assert.Equal(game.Count("fishcntLabel") + 20, game.Count("pcntLabel"));
        }
    }

    [Fact]
    public void BackAtTheSurfaceTheGameIsOverAndTryAgainBlinks() {
        using (Game game = new Game()) {
            game.WinQuest();
            // 78 seconds after the quest is enough to reach the surface and end the game.
            Assert.Contains("analytics: GameOver AllMode", game.Do("wait 78"));
            Check.Shows(game, "TryFishingWin", "position (0, 0, 0)");
            Check.Shows(game, "PlayerObj", "local (0.11, -0.58");
            Assert.True(game.Count("fishcntLabel") > 0);
            Assert.Equal(game.Count("fishcntLabel") + 20, game.Count("pcntLabel"));
            // Two shows half a second apart must find the label once disabled and once enabled,
            // which shows it blinking.
            string blink = game.Do("show tryAgainLabel\nwait 0.5\nshow tryAgainLabel");
            Assert.Contains("UILabel (disabled) text", blink);
            Assert.Contains("UILabel text", blink);
        }
    }

    [Fact]
    public void PauseStopsTimeMusicAndTimerSoundAndPlayResumes() {
        using (Game game = new Game()) {
            game.Do(Game.ToBaseLevel + "\nwait 1\ntap PauseButton");
            float y = game.Y("Main Camera");
            game.Do("wait 1");
            // While paused the camera does not move at all, so the two heights are equal.
            Assert.Equal(y, game.Y("Main Camera"));
            Check.Shows(game, "PauseWin", "position (0, 0, 0)");
            Check.Shows(game, "SoundControl", "volume 0 playing");
            game.Do("tap PlayButtonP\nwait 0.5");
            // Half a second after resuming, the pause window is on its way out at this height.
            Check.Shows(game, "PauseWin", "position (0, -2974.63, 0)");
            Check.Shows(game, "SoundControl", "volume 0.5 playing");
            Assert.True(game.Y("Main Camera") < y);
            // 70 seconds on, near the quest, the timer sound plays; pausing and losing focus must
            // pause it, and resuming must play it again.
            game.Do("wait 70\ntap PauseButton\nfocus off");
            Check.Shows(game, "Timer", "paused timer");
            game.Do("tap PlayButtonP");
            Check.Shows(game, "Timer", "playing timer");
        }
    }

    [Fact]
    public void RestartSavesThePearlsAndReloadsTheLevel() {
        using (Game game = new Game()) {
            game.WinQuest();
            int pearls = game.Count("pearlLabel");
            string played = game.Do("tap PauseButton\ntap RestartButton\nwait 0.7");
            Assert.Contains("level BaseLevel", played);
            // The restart prints the level load and a line of its own, and the pearls stay as they
            // were.
            Assert.Contains("рестарт", played);
            Assert.Equal(pearls, game.Count("pearlLabel"));
            Check.Shows(game, "PlayerObj", "local (0.11, -1.76, 0)");
            game.Do("wait 1.5");
            // 0.7 s after the restart the player is at its start place; only 1.5 s later does it
            // sink.
            Check.Shows(game, "PlayerObj", "velocity (0, -3)");
        }
    }

    [Fact]
    public void MainMenuSavesThePearlsOutsideTheTutorialAndReturnsToTheMenuMusic() {
        using (Game game = new Game()) {
            game.WinQuest(Game.ToTutorialQuest);
            // A quest won in the tutorial still gives its 20 pearls on the counter.
            Assert.True(game.Count("pcntLabel") >= 20);
            string played = game.Do("tap PauseButton\ntap MainMenuButton");
            Check.Shows(game, "box", "parent Middleground");
            Check.Shows(game, "boot", "parent Middleground");
            // Leaving the tutorial must neither report nor keep those pearls, so the menu shows 0.
            Assert.DoesNotContain("LootAppend", played + game.Do("wait 2"));
            Check.Shows(game, "pearlLabel", "text \"0\"");
            // The tutorial is done by now, so Play Now leads straight to the main level, where 71
            // seconds bring the quest.
            game.WinQuest(Game.PlayNow + "\nwait 71");
            int pearls = game.Count("pearlLabel");
            Assert.Contains("level StartMenu", game.Do(Game.ToMenu));
            Assert.True(pearls >= 20);
            Check.Shows(game, "pearlLabel", "text \"" + pearls + "\"");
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
            // Eight seconds after the rock the try window is up, and back there loads the menu.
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
    public void AnalyticsReportStartLoseGameOverClicksAndPearls() {
        using (Game game = new Game()) {
            // A wrong swipe loses the quest, 76 seconds later the game is over, and the try
            // window's menu button reports the pearls.
            string played = game.Do(Game.ToQuest) + game.Swipe(false) + game.Do("wait 76\ntap TryFishingWin/MainMenuButton\nwait 2");
            string total = "LootAppend allpearls " + game.Count("pearlLabel");
            foreach (string line in new[] { "StartLevel BaseLevel MainMode", "ButtonClick PlayNowButton", "LevelLose BaseLevel QuestMode", "GameOver AllMode", total }) {
                // Each line is matched up to its line end, so a total of 2 pearls cannot match a
                // line with 20.
                Assert.Contains("analytics: " + line + "\n", played);
            }
        }
    }
}

/// <summary>
/// The ad job also calls an ad event's handler in this process, with the menu loaded.
/// </summary>
[Collection("engine")]
public class AdJobs {
    [Fact]
    public void AdEventsAndTheBannerPauseALevelButNotTheMenu() {
        // Showing the ad pause in the menu, in this process, must leave the time scale at 1.
        Scene.Load("StartMenu");
        BunnerPause.ShowPause();
        Assert.Equal(1, Time.timeScale);
        using (Game game = new Game()) {
            game.Do(Game.ToTutorial);
            foreach (string ad in new[] { "ad loaded", "ad impression", "ad banner", "tap Banner" }) {
                // Each ad event prints the pause line and opens the pause window; resuming before
                // the next event lets each one pause again.
                Assert.Contains("BunnerPause!", game.Do(ad));
                Check.Shows(game, "PauseWin", "position (0, 0, 0)");
                game.Do("tap PlayButtonP");
            }
        }
    }
}
