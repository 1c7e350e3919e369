/*
 * Handles the box and boot pickups. When the player's 2D trigger touches one, it is parented to
 * the player, its clip plays, and a win (box) or loss (boot) is reported to FenriVo.EventManager
 * with the level name. While isOverLevel is set, Update moves any item still on the player back
 * under Middleground at a fixed per-level spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestObj : MonoBehaviour {
	public static bool isOverLevel = false;
	public AudioClip box;
	public AudioClip boot;
	private GameObject middleground;

	void Start () {
		middleground = GameObject.Find("Middleground");
		isOverLevel = false;
	}

	void Update () {
		// Relies on the player object being named PlayerObj; isOverLevel is cleared once neither
		// item is left on the player, so box and boot both go back.
		if (gameObject.transform.parent.name == "PlayerObj" && isOverLevel){
			gameObject.transform.parent = middleground.transform;
			if (Application.loadedLevelName == "TutorialLevel"){
				if (gameObject.name == "boot")
					gameObject.transform.localPosition = new Vector3(-0.57f,-50.65001f,-12.4f);
				if (gameObject.name == "box")
					gameObject.transform.localPosition = new Vector3(1.070749f,-50.68666f,-12.4f);
				Debug.Log ("вернуть на место сундук");
			} else if (Application.loadedLevelName == "BaseLevel"){
				if (gameObject.name == "boot")
					gameObject.transform.localPosition = new Vector3(-0.57f,-236.8f,-12.4f);
				if (gameObject.name == "box")
					gameObject.transform.localPosition = new Vector3(1.05f,-236.81f,-12.4f);
				Debug.Log ("вернуть на место сундук");
			}
			isOverLevel = QuestEventManager.playerObj.transform.FindChild("box") != null || QuestEventManager.playerObj.transform.FindChild("boot") != null;
		}
	}
	private static Dictionary<string, int> dn;
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player"){
			// QuestEventManager also parents these items to the player when its quest ends, so
			// either path leaves the item for Update to return.
			gameObject.transform.parent = QuestEventManager.playerObj.transform;
			switch(gameObject.name)
			{
			case "box":
				GetComponent<AudioSource>().PlayOneShot(box);
				FenriVo.EventManager.LevelWin(Application.loadedLevelName, "QuestMode"); break;
			case "boot":
				GetComponent<AudioSource>().PlayOneShot(boot);
				FenriVo.EventManager.LevelLose(Application.loadedLevelName, "QuestMode"); break;
			}

		}
	}
}
