/*
 * Handles the Escape key (the Android back button) on the menu. Each press closes any open
 * settings, shop or level window by tweening it away, and tweens the settings and shop buttons,
 * the logo and the play button back to their menu positions. If no window is open, the press quits
 * the application. Whether a window is open is not stored anywhere; it is read from the window's
 * current local y position.
 */
using UnityEngine;

public class AndroidBack : MonoBehaviour {

    public static bool pauseAndroid = true;
    /// <summary>
    /// These are found once in Start. Update reads the transforms of the window, button and logo
    /// objects with no null checks, so those objects must exist in the scene when Start runs.
    /// </summary>
    private GameObject maincamera;
    private GameObject playerObject;
    private GameObject playButton;
    private GameObject shopButton;
    private GameObject settingsButton;
    private GameObject logo;
    private GameObject levelWin;
    private GameObject SetWin;
    private GameObject ShopWin;

    private void Start() {
        levelWin = GameObject.Find("LevelWin");
        playButton = GameObject.Find("PlayButton");
        shopButton = GameObject.Find("ShopButton");
        settingsButton = GameObject.Find("SettingsButton");
        logo = GameObject.Find("Logo");
        maincamera = GameObject.FindGameObjectWithTag("MainCamera");
        playerObject = GameObject.FindGameObjectWithTag("Player");
        SetWin = GameObject.Find("SettingsWin");
        ShopWin = GameObject.Find("ShopWin");
    }

    void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// A window at y -11 or higher counts as open. The closed position is -2051, so a
			// window at or below -1000 counts as closed.
			if (SetWin.transform.localPosition.y >= -11f) {
                LeanTween.moveLocalY(GameObject.Find("SettingsWin"), -2051f, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
                LeanTween.scale(playButton, new Vector3(1, 1, 1), 0.5f);
            }
            if (ShopWin.transform.localPosition.y >= -11f) {
                LeanTween.moveLocalY(GameObject.Find("ShopWin"), -2051f, 0.4f).setEase(LeanTweenType.easeInOutExpo);
                LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                // Closing the shop also slides the Pearls object up to y 2000. It starts 0.1 s
                // after the shop begins moving.
                LeanTween.moveLocalY(GameObject.Find("Pearls"), 2000f, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.1f);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
                LeanTween.scale(playButton, new Vector3(1, 1, 1), 0.5f);
            }
            // The level window counts as open only when it rests at exactly y 0, not while it is
            // mid-tween.
            if (levelWin.transform.localPosition.y == 0) {
                LeanTween.moveLocal(settingsButton, new Vector3(settingsButton.transform.localPosition.x, 109f, settingsButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(shopButton, new Vector3(shopButton.transform.localPosition.x, 109f, shopButton.transform.localPosition.z), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.moveLocal(logo, new Vector3(logo.transform.localPosition.x, -93f, logo.transform.localPosition.z), 1f).setEase(LeanTweenType.easeOutElastic);
                LeanTween.moveLocalY(levelWin, -2000f, 0.3f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(playButton, new Vector3(1, 1, 1), 0.5f);
            }
            else if (SetWin.transform.localPosition.y <= -1000) {
                if (ShopWin.transform.localPosition.y <= -1000) {
                    if (levelWin.transform.localPosition.y != 0)
                    {
                        Application.Quit();
                        Debug.Log("выход");
                    }
                }
            }
        }
    }
}
