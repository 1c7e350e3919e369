/*
 * Pauses the game when an ad event fires or a banner is clicked. ShowPause freezes time, swaps the
 * pause button for the pause window in its plain pause layout, disables the left panel's collider
 * and pauses the timer sound. The ad handlers are attached only while this component is enabled.
 */
using UnityEngine;

public class BunnerPause : MonoBehaviour {

    void OnEnable()
    {
        // Interstitial loads and impressions and banner clicks all route to the same pause.
        AMEvents.AMEvents.InterstitialLoadedEvent += ShowPause;
        AMEvents.Ad.Interstitial.Impression += ShowPause;
        AMEvents.Ad.Banner.Click += ShowPause;
    }

    void OnDisable()
    {
        AMEvents.AMEvents.InterstitialLoadedEvent -= ShowPause;
        AMEvents.Ad.Interstitial.Impression -= ShowPause;
        AMEvents.Ad.Banner.Click -= ShowPause;
    }

    public static void ShowPause()
    {
        // A timeScale of 0 marks the game as already paused, so repeated events change nothing.
        if (Time.timeScale != 0)
        {
            if (Application.loadedLevelName != "StartMenu")
            {
                Time.timeScale = 0;
                // Moves the pause button up to y 1000 and keeps its x.
                GameObject.Find("PauseButton").transform.localPosition = new Vector2(GameObject.Find("PauseButton").transform.localPosition.x, 1000);
                GameObject.Find("PauseWin").transform.localPosition = new Vector3(0, 0, 0);
                GameObject.Find("PauseWin").transform.FindChild("pauseLabel").GetComponent<UILabel>().text = "Pause";
                GameObject.Find("PauseWin").transform.FindChild("pauseLabel").GetComponent<UILabel>().transform.localPosition = new Vector3(0, GameObject.Find("PauseWin").transform.FindChild("pauseLabel").GetComponent<UILabel>().transform.localPosition.y, 0);
                // The Back button is hidden and the resume button is shown.
                GameObject.Find("PauseWin").transform.FindChild("BackButton").gameObject.SetActive(false);
                GameObject.Find("PauseWin").transform.FindChild("PlayButtonP").gameObject.SetActive(true);
                GameObject.Find("PauseWin").transform.FindChild("RestartButton").gameObject.transform.localPosition = new Vector3(195.55f, -56f, 0);
                GameObject.Find("PauseWin").transform.FindChild("MainMenuButton").gameObject.transform.localPosition = new Vector3(-195.3f, -56f, 0);
                Debug.Log("PauseBunner");
                GameObject.Find("leftPanel").GetComponent<BoxCollider>().enabled = false;
                // Setting timeScale to 0 does not stop an AudioSource, so the timer sound is
                // paused directly.
                GameObject.Find("Timer").GetComponent<AudioSource>().Pause();
                Debug.Log("BunnerPause!");
            }
        }
    }
}
