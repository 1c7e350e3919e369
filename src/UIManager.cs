/*
 * Drives the start-menu and in-game UI from one component placed on several buttons and windows;
 * OnClick and Update branch on the GameObject's name. Awake hides the menu items and Start
 * animates them in with LeanTween, while in game scenes Start instead freezes the camera, player
 * and left panel. OnClick starts animations and sets static flags, and Update polls those flags
 * every frame. Update acts only once the relevant tweens have finished, then clears the flag so
 * each action runs once. The PlayerPrefs key FirstPlay decides whether Play forces the tutorial.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager: MonoBehaviour {
    /// <summary>
    /// Camera, player, panels, counters and pause window are looked up in Start only in scenes
    /// other than StartMenu. The menu objects below are looked up in Awake only in StartMenu, so
    /// each group stays null in the other scene.
    /// </summary>
    GameObject maincamera;
    GameObject playerObject;
    /// <summary>
    /// Shared by all instances; while true, the end-of-quest branch in Update shows TryFishingWin
    /// and reports game over. Restart and main-menu clicks clear it, and the start of play sets it
    /// again.
    /// </summary>
    public static bool isTryAgain = true;

    GameObject pearls;
    GameObject dcount;
    public AudioClip buttonAudio;
    public AudioClip shopWinAudio;
    /// <summary>
    /// Static, so a click handled by one object is acted on by another object's Update; the branch
    /// that consumes it clears it.
    /// </summary>
    public static bool isPlayClick;
    GameObject leftPanel;
    GameObject rightPanel;

    /// <summary>
    /// Set by MainMenuButton. Update waits for the camera to reach y 0 before handling it, and
    /// while it is set it blocks the end-of-quest branch.
    /// </summary>
    public static bool isMainMenuClick;
    /// <summary>
    /// Set by the shop and settings back buttons. Only the instance named PauseWin clears it, by
    /// sliding itself off-screen.
    /// </summary>
    public static bool isBack;
    /// <summary>
    /// When set, Update animates the camera and player down and turns it into isPlayClick.
    /// </summary>
    public static bool isRestart;
    public static bool isPlayRestart;

    GameObject playButton;
    GameObject shopButton;
    GameObject settingsButton;
    GameObject logo;
    GameObject pauseWin;
    GameObject levelWin;

    /// <summary>
    /// These are per instance, unlike isPlayClick. The TutorialButton or PlayNowButton object that
    /// was clicked is the one whose Update loads the level, once Play has set isPlayClick.
    /// </summary>
    bool isTutorial;
    bool isPlayNow;

    static Dictionary<string, int> ds;

    private void  Awake() {

        // Any stored value other than 1, including a missing key (which reads as 0), is rewritten
        // as 0. Later checks here can therefore treat FirstPlay as 0 or 1.
        if (PlayerPrefs.GetInt("FirstPlay") != 1){
            PlayerPrefs.SetInt("FirstPlay", 0);
        }

        if (Application.loadedLevelName == "StartMenu") {
            levelWin = GameObject.Find("LevelWin");
            playButton = GameObject.Find("PlayButton");
            shopButton = GameObject.Find("ShopButton");
            settingsButton = GameObject.Find("SettingsButton");
            logo = GameObject.Find("Logo");

            // Each instance pushes the menu items out of view so Start can animate them back. The
            // play button goes to scale 0, shop and settings to y -1000, and the logo to y 1000.
            playButton.transform.localScale = new Vector3(0, 0, 0);
            shopButton.transform.localPosition = new Vector3(shopButton.transform.localPosition.x, -1000, shopButton.transform.localPosition.z);
            settingsButton.transform.localPosition = new Vector3(settingsButton.transform.localPosition.x, -1000, settingsButton.transform.localPosition.z);

            logo.transform.localPosition = new Vector3(logo.transform.localPosition.x, 1000, logo.transform.localPosition.z);
        }

        // Disables screen sleep on the device.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

void  Start (){

        if (Application.loadedLevelName == "StartMenu") {
            // Every instance scales its own object to 1 over 0.2 s, which is how the play button,
            // zeroed in Awake, grows back in.
            LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.2f);
            // Shop and settings rise to y 109 with 0.2 s and 0.1 s delays, and the logo drops to y
            // -93; the back buttons later restore these same resting positions.
            LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack).setDelay(0.2f);
            LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack).setDelay(0.1f);
            LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
        }
			else {
		
            // In a game scene, camera follow, player control and the left panel collider stay off
            // until Update sees isPlayClick with the camera no longer tweening.
            maincamera = GameObject.FindGameObjectWithTag("MainCamera");
            playerObject = GameObject.FindGameObjectWithTag("Player");
            leftPanel = GameObject.Find("leftPanel");

            maincamera.GetComponent<CameraFollow2D>().enabled = false;
            playerObject.GetComponent<PlayerObj>().enabled = false;
            leftPanel.GetComponent<BoxCollider>().enabled= false;
		
            pearls = GameObject.Find("Pearls");
            dcount = GameObject.Find("DCount");
            pauseWin = GameObject.Find("PauseWin");
		}
		
 }

void  Update (){
        // Nothing launches until Play has set isPlayClick and the play, shop, logo and settings
        // tweens have all finished, so the exit animation completes before the scene changes.
        if (isPlayClick && !LeanTween.isTweening(playButton) && !LeanTween.isTweening(shopButton) && !LeanTween.isTweening(logo) && !LeanTween.isTweening(settingsButton) && Application.loadedLevelName == "StartMenu") {

            // With FirstPlay at 0 the tutorial loads whatever the level window shows, and
            // StartLevel reports it.
            if (PlayerPrefs.GetInt("FirstPlay") == 0) {
                Application.LoadLevel("TutorialLevel");
                FenriVo.EventManager.StartLevel("TutorialLevel", "TutorialMode");
                isTutorial = false;
                isPlayClick = false;
            } else {
                // Otherwise this also waits for levelWin to stop moving and for this instance's
                // isTutorial or isPlayNow. If neither is set, isPlayClick stays true and the check
                // repeats next frame.
                if (!LeanTween.isTweening(levelWin)) {
                    if (isTutorial) {
                        Application.LoadLevel("TutorialLevel");
                        FenriVo.EventManager.StartLevel("TutorialLevel", "TutorialMode");
                        isTutorial = false;
                        isPlayClick = false;

                    } else if (isPlayNow) {
                        Application.LoadLevel("BaseLevel");
                        FenriVo.EventManager.StartLevel("BaseLevel", "MainMode");
                        isPlayNow = false;
                        isPlayClick = false;
                    }

                }
            }


        }

        if (Application.loadedLevelName != "StartMenu") {

            // Once the camera tween ends, the gameplay components are re-enabled, isTryAgain is
            // set and Fishing is told to show its window.
            if (!LeanTween.isTweening(maincamera) && isPlayClick) {
                maincamera.GetComponent<CameraFollow2D>().enabled = true;
                playerObject.GetComponent<PlayerObj>().enabled = true;
                leftPanel.GetComponent<BoxCollider>().enabled= true;

                isPlayClick = false;
                isTryAgain = true;
                Fishing.isShowGoFishingWin = true;
            }

            // The camera moves down to y -11.7 over 1 s, the pause button returns to 52.6 after
            // 1.2 s, and the player moves to -1.76. Setting isPlayClick here lets the block above
            // re-enable play on the first frame after the camera tween ends.
            if(!LeanTween.isTweening(maincamera) && isRestart){
                isRestart = false;
                isPlayClick = true;
                isPlayRestart = true;

                print("рестарт");

                LeanTween.moveLocalY(maincamera, -11.7f, 1f).setEase(LeanTweenType.easeInOutCirc);
	            LeanTween.moveLocalY(GameObject.Find("PauseButton"), 52.6f, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(1.2f);
	            LeanTween.moveLocalY(playerObject, -1.76f, 0.5f).setEase(LeanTweenType.easeInOutCirc);

            }

            if(isMainMenuClick){
                // Waits for the camera to reach y 0, where MainMenuButton tweens it. It then
                // slides the counters up to 534, hands over to StartLevelManage and freezes the
                // player, clearing the flag so this happens once.
                if(maincamera.transform.position.y == 0){

                    LeanTween.moveLocalY(dcount, 534, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.1f);
                    LeanTween.moveLocalY(pearls, 534, 0.4f).setEase(LeanTweenType.easeInOutExpo);

                    StartLevelManage.isMainMenuClick = true;
                    playerObject.GetComponent<PlayerObj>().enabled = false;

                    isMainMenuClick = false;
                    isPlayRestart = true;

                }
            }

            // Clearing RockManager.isFishingGo makes this fire once per detection, and setting
            // isOverQuest lets the end-of-quest block below run in the same frame.
            if (Fishing.FishingDetected && RockManager.isFishingGo) {
                QuestEventManager.isOverQuest = true;
                QuestEventManager.isOverQuestU = true;
                Fish.isFishingNow = true;
                Debug.Log("FishingDetected"); 
                RockManager.isFishingGo = false;
            }

            // isBack is shared, so every instance sees it, but only PauseWin acts on it and clears
            // it.
            if(isBack && gameObject.name == "PauseWin"){
                LeanTween.moveLocalY(gameObject, -2974.63f, 0.5f).setEase(LeanTweenType.easeInOutSine);
                isBack = false;
            }

            // Runs at the end of a dive: camera at or above -11.7, quest over and no main-menu
            // exit under way. The player is stopped and frozen, the camera rises to 0 after 0.2 s
            // and the player moves to the surface. isOverQuest is cleared so this runs once.
            if(maincamera.transform.position.y >= -11.7f && QuestEventManager.isOverQuest && !isMainMenuClick){
                
                playerObject.GetComponent<PlayerObj>().enabled = false;
                maincamera.GetComponent<CameraFollow2D>().enabled = false;
     
                leftPanel.GetComponent<BoxCollider>().enabled= false;
            
                playerObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                LeanTween.moveLocalY(maincamera, 0f, 1f).setEase(LeanTweenType.easeInOutCirc).setDelay(0.2f);
                LeanTween.moveLocal(playerObject, new Vector3(0.11f, -0.58f, 10.44047f), 0.3f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocalY(playerObject, -0.58f, 1f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.5f);

                QuestEventManager.isOverQuest = false;

                if (isTryAgain) {
                    // TryFishingWin drops in after 2.3 s, roughly when the camera rise ends; the
                    // pause button is moved off-screen and GameOver is reported.
                    LeanTween.moveLocalY(GameObject.Find("TryFishingWin"), 0, 0.2f).setEase(LeanTweenType.easeInOutCirc).setDelay(2.3f);
                    LeanTween.moveLocalY(GameObject.Find("PauseButton"), 1000, 0.01f).setEase(LeanTweenType.easeInOutExpo);

                    FenriVo.EventManager.GameOver("AllMode");

                    TryAgainBlink.isFinal =true;
                }

            }

        }  
 }

	/// <summary>
	/// Invoked when this object is clicked. The click is reported under the object's name, and the
	/// same name selects the case below, so renaming a button in the scene changes which case runs.
	/// </summary>
	void OnClick () {
        FenriVo.EventManager.ButtonClick(gameObject.name);
		switch (gameObject.name) {
		
			case "PlayButton":

                // Shrinks itself and slides shop, settings and logo away; the level load waits in
                // Update for these tweens to finish.
                LeanTween.scale(gameObject, new Vector3 (0, 0, 0), 0.5f).setDelay(0.1f);
                LeanTween.moveLocal(GameObject.Find("ShopButton"), new Vector3(GameObject.Find("ShopButton").transform.localPosition.x, -1000, GameObject.Find("ShopButton").transform.localPosition.z), 1f).setEase(LeanTweenType.easeInOutBack).setDelay(0.2f);
                LeanTween.moveLocal(GameObject.Find("SettingsButton"), new Vector3(GameObject.Find("SettingsButton").transform.localPosition.x, -1000, GameObject.Find("SettingsButton").transform.localPosition.z), 1f).setEase(LeanTweenType.easeInOutBack).setDelay(0.2f);
                LeanTween.moveLocal(GameObject.Find("Logo"), new Vector3(GameObject.Find("Logo").transform.localPosition.x, 1000, GameObject.Find("Logo").transform.localPosition.z), 1f).setEase(LeanTweenType.easeInOutBack).setDelay(0.2f);
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);

                // Lets bm2 switch to the game music once a scene other than StartMenu is loaded.
                bm2.isStartScene = false;

                // The level-choice window appears only once FirstPlay is no longer 0; at 0, Update
                // loads the tutorial directly.
                if (Application.loadedLevelName == "StartMenu" && PlayerPrefs.GetInt("FirstPlay") != 0) {
                    LeanTween.moveLocalY(levelWin, 0f, 0.5f).setEase(LeanTweenType.easeInOutBack).setDelay(0.3f);
                }
                isPlayClick = true;
                break;
            case "PlayNowButton":
                // Hides the level window in 0.1 s and flags this instance; Update loads the level
                // after the tween.
                LeanTween.moveLocalY(levelWin, -2000f, 0.1f).setEase(LeanTweenType.easeInOutBack);
                isPlayNow = true;
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);
                break;
            case "TutorialButton":
                LeanTween.moveLocalY(levelWin, -2000f, 0.1f).setEase(LeanTweenType.easeInOutBack);
                isTutorial = true;
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);
                break;
		    case "ShopButton":
                // Opens the shop: the window moves to y -10, the menu buttons slide out and the
                // pearls counter slides in after 0.1 s.
                LeanTween.moveLocalY(GameObject.Find("ShopWin"), -10f, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocalY(gameObject, -1000, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocalY(settingsButton, -1000, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocalY(GameObject.Find("Pearls"), 64.55f, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.1f);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, 2000, logo.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInCirc);
                LeanTween.scale(playButton, new Vector3 (0, 0, 0), 0.5f);
                GetComponent<AudioSource>().PlayOneShot(shopWinAudio);
		        break;
             case "SettingsButton":
                LeanTween.moveLocalY(GameObject.Find("SettingsWin"), -10f, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocalY(gameObject, -1000, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocalY(shopButton, -1000, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, 2000, logo.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInCirc);
                LeanTween.scale(playButton, new Vector3 (0, 0, 0), 0.5f);
        
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);
		        break;
		     case "PauseButton":

            
                // Pause sets positions directly rather than tweening, then pauses the Timer audio
                // and sets timeScale to 0. bm2 mutes the music while timeScale is 0.
                GameObject.Find("PauseButton").transform.localPosition = new Vector2(GameObject.Find("PauseButton").transform.localPosition.x, 1000);
                pauseWin.transform.localPosition = new Vector3 (0, 0, 0);
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);
                GameObject.Find("Timer").GetComponent<AudioSource>().Pause();

                Time.timeScale = 0;
               
		        break;
		    case "PlayButtonP":
		        
                Time.timeScale = 1;
                pauseWin.transform.localPosition = new Vector2(0, -2974.63f);
                // The pause button comes back only when the camera is at playing depth (below -10,
                // with the restart target at -11.7), not while it is at the surface.
                if (maincamera.transform.localPosition.y < -10)
                {
                    GameObject.Find("PauseButton").transform.localPosition = new Vector2(GameObject.Find("PauseButton").transform.localPosition.x, 52.6f);
                }
                GameObject.Find("Timer").GetComponent<AudioSource>().UnPause();

                GetComponent<AudioSource>().PlayOneShot(buttonAudio); 
                break;
            case "ShopBackButton":

                // isBack stays set until a game scene's PauseWin instance consumes it in Update.
                isBack = true;
                LeanTween.moveLocalY(GameObject.Find("ShopWin"), -2051f, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocalY(GameObject.Find("Pearls"), 2000f, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.1f);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
                LeanTween.scale(playButton, new Vector3 (1, 1, 1), 0.5f);
                GetComponent<AudioSource>().PlayOneShot(shopWinAudio);
                break;

            case "SettingsBackButton":

                isBack = true;
                LeanTween.moveLocalY(GameObject.Find("SettingsWin"), -2051f, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
                LeanTween.scale(playButton, new Vector3 (1, 1, 1), 0.5f);
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);
                break;

            case "RestartButton":
                // Saves the pearl total, resets the fishing, quest and counter statics and
                // timeScale, then reloads the open level: TutorialLevel reloads itself and any
                // other scene loads BaseLevel.
                PlayerPrefs.SetInt("allpearls", GameCaunutManager.allpearls);
                isTryAgain = false;
                Fish.isFishingNow = false;

                QuestObj.isOverLevel = true;
                TimerSound.isTimerOverSound = true;

                GameCaunutManager.finalpearls = 0;
                GameCaunutManager.finalfishcnt = 0;
                Time.timeScale = 1;

                Fishing.FishingDetected = false;
                QuestEventManager.seconds = 0;
                QuestEventManager.isEnterQuest = false;
                QuestEventManager.isOverQuest = false;
                QuestEventManager.StartTimer = false;
                isPlayRestart = true;
                isPlayClick = true;
                leftPanel.GetComponent<BoxCollider>().enabled= false;

                GetComponent<AudioSource>().PlayOneShot(buttonAudio);

                if (Application.loadedLevelName == "TutorialLevel") {
                    Application.LoadLevel("TutorialLevel");
                    GameObject.Find("Swipe").transform.localPosition = new Vector3(2000, 2000, GameObject.Find("Swipe").transform.localPosition.z);
                } else {
                    Application.LoadLevel("BaseLevel");
                    GameObject.Find("Swipe").transform.localPosition = new Vector3(2000, 2000, GameObject.Find("Swipe").transform.localPosition.z);
                }
                
                break;

            case "MainMenuButton":
		         
                // Lets bm2 switch back to the menu track when StartMenu is next the loaded scene.
                bm2.isGameScene = false;

                if (Application.loadedLevelName == "TutorialLevel") {
                    GameObject.Find("TutorialWin").transform.localPosition = new Vector2(GameObject.Find("TutorialWin").transform.localPosition.x, 5000);
                }

                Fish.isFishingNow = false;
                QuestObj.isOverLevel = true;
                TimerSound.isTimerOverSound = true;

                // Marks FirstPlay as 1, so later Play clicks show the level window instead of
                // forcing the tutorial. The pearl total is saved and reported only outside the
                // tutorial.
                PlayerPrefs.SetInt("FirstPlay", 1);

                if (Application.loadedLevelName != "TutorialLevel"){
                    PlayerPrefs.SetInt("allpearls", GameCaunutManager.allpearls);
                    FenriVo.EventManager.LootAppend("allpearls", GameCaunutManager.allpearls);
                }
                

                isTryAgain = false;

                GameCaunutManager.finalpearls = 0;
                GameCaunutManager.finalfishcnt = 0;
                Fishing.FishingDetected = false;
                Time.timeScale = 1;
                QuestEventManager.StartTimer = false;             

                LeanTween.moveLocalY(GameObject.Find("Timer"), 1000, 0.4f).setEase(LeanTweenType.easeInOutExpo);

                // Puts the player back at its start spot and stops it, turns camera follow off and
                // tweens the camera to y 0. isMainMenuClick then lets Update finish the exit once
                // the camera arrives.
                GameObject.FindGameObjectWithTag("Player").transform.localPosition = new Vector2(0.11f, -1.76f);
                GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                maincamera.GetComponent<CameraFollow2D>().enabled = false;

                LeanTween.moveLocalY(GameObject.Find("PauseWin"), -2974.63f, 0.5f).setEase(LeanTweenType.easeInOutSine);
                LeanTween.moveLocalY(maincamera, 0, 1f).setEase(LeanTweenType.easeInOutCirc).setDelay(0.1f);

                LeanTween.moveLocalX(GameObject.Find("Swipe"), 2000, 0.1f).setEase(LeanTweenType.easeInCubic);
             
                isMainMenuClick = true;

                leftPanel.GetComponent<BoxCollider>().enabled= false;
        
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);    

                // Sets the SoundControl source back to the stored music volume playM.
                GameObject.Find("SoundControl").GetComponent<AudioSource>().volume = UIVolumeMusic.playM;
                
                break;
            case "LevelWinBackButton":
                GetComponent<AudioSource>().PlayOneShot(buttonAudio);

                LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
                // Closes the level window and returns the menu to its resting layout.
                LeanTween.moveLocalY(levelWin, -2000f, 0.3f).setEase(LeanTweenType.easeInOutBack);

                LeanTween.scale(playButton, new Vector3(1, 1, 1), 0.5f);

                break;
		}
	}
		
}
