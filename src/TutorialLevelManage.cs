using UnityEngine;

/// <summary>
/// Tutorial steps: the player waits under TutorialWin until the first tap, and is stopped again
/// under it at depth 15; FixedTouch's second step then resumes the dive.
/// </summary>
public class TutorialLevelManage : MonoBehaviour {
	public static bool isFirstTap;
	public static bool isSecondTap;
	public static bool ShowTutWin2;
	private GameObject playerObj;
	private GameObject maincamera;

	void Start () {
		isFirstTap = false;
		isSecondTap = false;
		ShowTutWin2 = true;
		playerObj = GameObject.FindGameObjectWithTag("Player");
		maincamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	// Runs before the physics step, so a held player does not move at all.
	void FixedUpdate () {
		if (!isFirstTap){
			playerObj.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		} else if (ShowTutWin2 && maincamera.transform.localPosition.y <= -15f){
			playerObj.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GameObject.Find("TutorialWin").transform.localPosition = new Vector2(GameObject.Find("TutorialWin").transform.localPosition.x, 0f);
			ShowTutWin2 = false;
		}
	}
}
