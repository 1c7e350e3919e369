/*
 * When the application loses focus, this sends an NGUI OnClick to the pause button, unless the
 * TryFishingWin object sits at local y 0.
 */
using UnityEngine;

public class AppFocus : MonoBehaviour {
    private GameObject pausebutton;
    private GameObject tryWin;

    void Start() {
        pausebutton = GameObject.Find("PauseButton");
        tryWin = GameObject.Find("TryFishingWin");
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            if (tryWin.transform.localPosition.y != 0)
            {
                UICamera.Notify(pausebutton, "OnClick", null);
            }
        }
    }
}
