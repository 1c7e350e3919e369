using UnityEngine;

/// <summary>
/// Re-arms the level for a new dive when it loads, since statics outlive scene loads, and goes back
/// to the menu once UIManager reports the camera at the surface after MainMenuButton.
/// </summary>
public class StartLevelManage : MonoBehaviour {
	public static bool isMainMenuClick;

	void Start () {
		// UIManager then plays the intro and turns control on when the camera stops.
		QuestEventManager.isQuestEvent = true;
		UIManager.isRestart = true;
	}

	void Update () {
		if (isMainMenuClick){
			isMainMenuClick = false;
			Application.LoadLevel("StartMenu");
		}
	}
}
