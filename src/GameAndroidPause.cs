/*
 * Maps the Android back key, read as Escape, to UI clicks. When TryFishingWin sits at local y 0 it
 * clicks MainMenuButton; otherwise, if time isn't stopped, it clicks PauseButton.
 */
using UnityEngine;

public class GameAndroidPause : MonoBehaviour {

GameObject mainmenubutton;
GameObject pausebutton;
GameObject tryWin;
GameObject pauseWin;

	void Start () 
	{
	mainmenubutton = GameObject.Find("MainMenuButton");
	pausebutton = GameObject.Find("PauseButton");
	tryWin = GameObject.Find("TryFishingWin");
	pauseWin = GameObject.Find("PauseWin");
	}
	

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(tryWin.transform.localPosition.y == 0)
			{
			UICamera.Notify(mainmenubutton, "OnClick", null);
			}
			else if(Time.timeScale!=0)
			{
      			UICamera.Notify(pausebutton, "OnClick", null);
			}
		}
	}
}
