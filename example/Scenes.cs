/*
 * Builds the three scenes in code and registers them by name. Each builder runs on every load and
 * first prints "level NAME". StartMenu holds the menu buttons and its windows, parked far
 * off-screen. One Level builder makes both levels, which differ in parent scale, rock layout,
 * prize spots and a few tutorial-only objects. Small helpers create each object under its parent
 * at a local position and give buttons, labels, limits and prizes their standard components.
 */
using ConfigsParser;
using UnityEngine;

/// <summary>
/// The three scenes, built in code as the engine's scene files would hold them: each object the
/// scripts find by name or tag, the components they take from it, and the inspector fields.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Must run before any LoadLevel with these names; Main calls it first.
    /// </summary>
    public static void Register() {
        Add("StartMenu", StartMenu);
        // Both levels share one builder, and the lambdas delay building until the scene loads.
        Add("TutorialLevel", () => Level(true));
        Add("BaseLevel", () => Level(false));
    }

    static void Add(string name, System.Action build) {
        // The wrapper prints the level line before the objects exist, on every load of the scene.
        Engine.RegisterScene(name, () => {
            System.Console.WriteLine("level " + name);
            build();
        });
    }

    static void StartMenu() {
        // The tag lets scripts that look up "MainCamera" by tag, such as TutorialLevelManage, find
        // it.
        Obj("Main Camera", null, 0, 0).tag = "MainCamera";
        GameObject sound = Obj("SoundControl", null, 0, 0);
        sound.AddComponent<AudioSource>();
        // The two clips go to bm2 in this order: menu music first, game music second.
        sound.AddComponent<bm2>().clips = new[] { Clip("menu music"), Clip("game music") };
        Obj("WebParseJsonConfig", null, 0, 0).AddComponent<WebParseJsonConfig>();
        Obj("WordsSelectLanguage", null, 0, 0).AddComponent<WordsSelectLanguage>();
        Obj("UIVolumeConrol", null, 0, 0).AddComponent<UIVolumeConrol>();
        Obj("AndroidBack", null, 0, 0).AddComponent<AndroidBack>();
        Obj("GameCaunutManager", null, 0, 0).AddComponent<GameCaunutManager>();
        Obj("Logo", null, 0, -93);
        // Every Button gets an enabled BoxCollider, so the host's tap command accepts it.
        Button("PlayButton", null, 0, -250);
        Button("ShopButton", null, -150, 109);
        Button("SettingsButton", null, 150, 109);

        // Closed windows: LevelWin is open only at y 0, the others from y -11 up.
        GameObject levelWin = Obj("LevelWin", null, 0, -2000);
        Label("LevelsLabel", levelWin, 0, 150);
        Label("PLevelLabel", Button("PlayNowButton", levelWin, 0, 40), 0, 0);
        Label("TLevelLabel", Button("TutorialButton", levelWin, 0, -60), 0, 0);
        Button("LevelWinBackButton", levelWin, 0, -180);

        GameObject settingsWin = Obj("SettingsWin", null, 0, -2051);
        Label("SettingsLabel", settingsWin, 0, 150);
        GameObject music = Obj("Music", settingsWin, 0, 50);
        // Only the music slider has an onChange entry, so setting it, or the slider's Start, calls
        // UIVolumeMusic.setValue. The sound slider at 248 has none. Both objects are named
        // "Slider", so "show SettingsWin/Music/Slider" reaches this one.
        UIVolumeMusic musicVolume = Obj("Slider", music, 0, 0).AddComponent<UIVolumeMusic>();
        UISlider musicSlider = musicVolume.gameObject.AddComponent<UISlider>();
        EventDelegate.Add(musicSlider.onChange, musicVolume.setValue);
        // The mute button sits at x -250, to the left of its slider.
        VolumeButton("music", music);
        GameObject soundGroup = Obj("Sound", settingsWin, 0, -50);
        GameObject soundSlider = Obj("Slider", soundGroup, 0, 0);
        soundSlider.AddComponent<UISlider>();
        soundSlider.AddComponent<UIVolumeSound>();
        VolumeButton("sound", soundGroup);
        Button("SettingsBackButton", settingsWin, 0, -180);

        GameObject shopWin = Obj("ShopWin", null, 0, -2051);
        Label("ShopLabel", shopWin, 0, 150);
        Label("buyLabel", shopWin, 0, 0);
        Button("ShopBackButton", shopWin, 0, -180);
        // Parked at y 2000; the level makes its own Pearls and pearlLabel with the same names.
        Obj("pearlLabel", Obj("Pearls", null, 0, 2000), 0, 0).AddComponent<UILabel>();
    }

    /// <summary>
    /// The player sits under a scaled parent, so that the level's local heights (-1.76 at the
    /// start, -36.55 or -7.27 at the quest) meet the camera's depths and the box and boot spots.
    /// </summary>
    static void Level(bool tutorial) {
        // The player's local spot scales into world space by this factor. Its start height of
        // -1.76 becomes about -11.29 in the tutorial (1.76 × 6.41603) and about -11.21 in the base
        // level.
        float scale = tutorial ? 6.41603f : 6.36757f;
        GameObject camera = Obj("Main Camera", null, 0, 0);
        camera.tag = "MainCamera";
        // The follow script starts disabled, and the limits below are camera children, so they
        // move with it 5.5 to each side.
        CameraFollow2D follow = camera.AddComponent<CameraFollow2D>();
        follow.offset = new Vector2(2f, -0.45f);
        follow.enabled = false;
        Limit("LeftLim", camera, -5.5f);
        Limit("RightLim", camera, 5.5f);

        GameObject foreground = Obj("Foreground", null, 0, 0);
        foreground.transform.localScale = new Vector3(scale, scale, 1);
        GameObject player = Obj("PlayerObj", foreground, 0.11f, -1.76f);
        player.tag = "Player";
        // The player's script starts disabled.
        player.AddComponent<PlayerObj>().enabled = false;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>().radius = 0.4f;

        GameObject prefabs = Obj("Prefabs", null, 0, 0);
        // Kept inactive, so the five fish templates never run themselves; FishGenerate only
        // receives them as prefabs.
        prefabs.SetActive(false);
        GameObject[] fish = new GameObject[5];
        for (int i = 0; i < fish.Length; i++) {
            fish[i] = Obj("Fish", prefabs, 0, 0);
            fish[i].tag = "Respawn";
            fish[i].AddComponent<Fish>().pFishSound = Clip("fish");
            fish[i].AddComponent<Rigidbody2D>();
            fish[i].AddComponent<AudioSource>();
            fish[i].AddComponent<CircleCollider2D>().radius = 0.3f;
        }

        GameObject middleground = Obj("Middleground", null, 0, 0);
        FishGenerate generate = middleground.AddComponent<FishGenerate>();
        generate.fishPrefab0 = fish[0];
        generate.fishPrefab1 = fish[1];
        generate.fishPrefab2 = fish[2];
        generate.fishPrefab3 = fish[3];
        generate.fishPrefab4 = fish[4];
        generate.HaerarchyParent = middleground;
        // Off the straight way down: a tap about 2.5 above a rock steers into it. The tutorial's
        // are all on the right, off the way its two taps take.
        float[] rockY = tutorial ? new[] { -20f, -26f, -32f, -38f, -44f } : new[] { -25f, -65f, -105f, -145f, -185f };
        GameObject[] rocks = new GameObject[5];
        for (int i = 0; i < rocks.Length; i++) {
            // Tutorial rocks all sit at x 4. Base-level rocks alternate: i 0, 2, 4 at x 4 and i 1,
            // 3 at x -4.
            rocks[i] = Obj("rock" + (i + 1), middleground, !tutorial && i % 2 != 0 ? -4f : 4f, rockY[i]);
            rocks[i].AddComponent<RockManager>().isRockHook = new[] { Clip("rock 1"), Clip("rock 2"), Clip("rock 3") };
            rocks[i].AddComponent<AudioSource>();
            rocks[i].AddComponent<CircleCollider2D>().radius = 1.5f;
        }
        // Where QuestObj puts them back, which is where the quest's grab move reaches.
        Prize("box", middleground, tutorial ? 1.070749f : 1.05f, tutorial ? -50.68666f : -236.81f);
        Prize("boot", middleground, -0.57f, tutorial ? -50.65001f : -236.8f);

        // Each panel needs a BoxCollider to pass the host's Touchable check. rightPanel is the one
        // the swipe command drives.
        Obj("leftPanel", null, -200, 0).AddComponent<FixedTouch>().gameObject.AddComponent<BoxCollider>();
        Obj("rightPanel", null, 200, 0).AddComponent<FixedSwipe>().gameObject.AddComponent<BoxCollider>();
        Obj("pearlLabel", Obj("Pearls", null, -300, 300), 0, 0).AddComponent<UILabel>();
        GameObject dcount = Obj("DCount", null, 300, 300);
        Obj("countLabel", dcount, 0, 0).AddComponent<UILabel>();
        GameObject panel = Obj("ProgMPanel", dcount, 0, -40);
        // Six markers, m1 to m6, step 20 down from -20 to -120 in ProgMPanel. Each has a disabled
        // fade from alpha 1 to 0.15.
        for (int i = 1; i <= 6; i++) {
            GameObject marker = Obj("m" + i, panel, 0, -20 * i);
            marker.AddComponent<UISprite>();
            Fade(marker, 1, 0.15f);
        }
        Obj("pcntLabel", null, -300, 250).AddComponent<UILabel>();
        Obj("fishcntLabel", null, -300, 200).AddComponent<UILabel>();

        Button("PauseButton", null, 300, 1000);
        // The pause window is parked far below, with BackButton and PlayButtonP at the same spot.
        GameObject pauseWin = Obj("PauseWin", null, 0, -2974.63f);
        pauseWin.AddComponent<UIManager>();
        Label("pauseLabel", pauseWin, 0, 100);
        Button("BackButton", pauseWin, 0, -56);
        Button("PlayButtonP", pauseWin, 0, -56);
        Button("RestartButton", pauseWin, 195.55f, -56);
        // RestartButton and MainMenuButton also exist in TryFishingWin, so a bare name can match
        // either. A path such as "PauseWin/RestartButton" picks one for show.
        Button("MainMenuButton", pauseWin, -195.3f, -56);

        GameObject timer = Obj("Timer", null, 0, 1000);
        timer.AddComponent<AudioSource>().clip = Clip("timer");
        timer.AddComponent<TimerSound>();
        // The timer fill starts empty.
        Obj("TimerProgress", timer, 0, 0).AddComponent<UISprite>().fillAmount = 0;
        GameObject swipe = Obj("Swipe", null, 2000, 0);
        swipe.AddComponent<UISprite>().spriteName = "arrow1";
        Label("SwipeLabel", swipe, 0, -80);
        GameObject background = Obj("Background", null, 0, 0);
        // The background starts fully transparent, and its fade to 0.6 stays disabled until
        // played. The quest manager receives it and the swipe hint directly rather than by name.
        background.AddComponent<UISprite>().color = new Color(0, 0, 0, 0);
        Fade(background, 0, 0.6f);
        QuestEventManager quest = Obj("QuestEventManager", null, 0, 0).AddComponent<QuestEventManager>();
        quest.Background = background;
        quest.swipe = swipe;

        Obj("GoFishingWin", null, 0, 4000);
        GameObject tryWin = Obj("TryFishingWin", null, 0, 2000);
        Label("tryLabel", tryWin, 0, 100);
        Label("tryAgainLabel", tryWin, 0, 40).AddComponent<TryAgainBlink>();
        Button("RestartButton", tryWin, 195.55f, -56);
        Button("MainMenuButton", tryWin, -195.3f, -56);
        for (int i = 0; i < rocks.Length; i++) {
            // DangerLabel1 to DangerLabel5 each watch the rock with the same number.
            Label("DangerLabel" + (i + 1), null, 0, 0).AddComponent<DangerUI>().obs1 = rocks[i];
        }
        Obj("Banner", null, 0, -400).AddComponent<BunnerClick>().gameObject.AddComponent<BoxCollider>();
        // Only the tutorial has TutorialWin, which TutorialLevelManage, added below for the
        // tutorial only, finds by name.
        if (tutorial) {
            Label("TapLabel", Obj("TutorialWin", null, 0, 0), 0, 0);
        }

        GameObject manager = Obj("LevelManager", null, 0, 0);
        manager.AddComponent<ProgressBar>();
        manager.AddComponent<Fishing>();
        manager.AddComponent<GameAndroidPause>();
        manager.AddComponent<AppFocus>();
        manager.AddComponent<BunnerPause>();
        manager.AddComponent<StartLevelManage>();
        manager.AddComponent<GameCaunutManager>();
        manager.AddComponent<UIVolumeConrol>();
        if (tutorial) {
            manager.AddComponent<TutorialLevelManage>();
        }
    }

    /// <summary>
    /// The parent is set before the position, so x and y are relative to it; a null parent leaves
    /// the object at the root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x, float y) {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static AudioClip Clip(string name) {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    static GameObject Button(string name, GameObject parent, float x, float y) {
        GameObject go = Obj(name, parent, x, y);
        go.tag = "audio";
        UIManager ui = go.AddComponent<UIManager>();
        ui.buttonAudio = Clip("click");
        ui.shopWinAudio = Clip("shop window");
        go.AddComponent<AudioSource>();
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Volume buttons use ButtonClickVolume instead of UIManager and sit at a fixed x of -250.
    /// </summary>
    static GameObject VolumeButton(string name, GameObject parent) {
        GameObject go = Obj(name, parent, -250, 0);
        go.tag = "audio";
        go.AddComponent<ButtonClickVolume>().myAudio = Clip("click");
        go.AddComponent<UISprite>();
        go.AddComponent<AudioSource>();
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// A translated label; the GUIText gives its font on devices in other languages.
    /// </summary>
    static GameObject Label(string name, GameObject parent, float x, float y) {
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<UILabel>();
        go.AddComponent<UITranslate>();
        go.AddComponent<GUIText>();
        return go;
    }

    /// <summary>
    /// ScreenLim picks its flag by object name, so only the exact names "LeftLim" and "RightLim"
    /// set a flag.
    /// </summary>
    static void Limit(string name, GameObject camera, float x) {
        GameObject go = Obj(name, camera, x, 0);
        go.AddComponent<CircleCollider2D>().radius = 1f;
        go.AddComponent<ScreenLim>();
    }

    /// <summary>
    /// Both clips go on each prize, the box and the boot alike.
    /// </summary>
    static void Prize(string name, GameObject parent, float x, float y) {
        GameObject go = Obj(name, parent, x, y);
        QuestObj prize = go.AddComponent<QuestObj>();
        prize.box = Clip("box");
        prize.boot = Clip("boot");
        go.AddComponent<AudioSource>();
        go.AddComponent<CircleCollider2D>().radius = 0.4f;
    }

    /// <summary>
    /// The fade starts disabled, so it does nothing until PlayForward or PlayReverse enables it,
    /// and then takes half a second.
    /// </summary>
    static void Fade(GameObject go, float from, float to) {
        TweenAlpha fade = go.AddComponent<TweenAlpha>();
        fade.from = from;
        fade.to = to;
        fade.duration = 0.5f;
        fade.enabled = false;
    }
}
