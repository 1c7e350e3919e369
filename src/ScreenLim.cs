using UnityEngine;

/// <summary>
/// On LeftLim and RightLim at the screen edges: the flag of that edge is true while the player
/// touches it.
/// </summary>
public class ScreenLim : MonoBehaviour {
	public static bool isLeftLim;
	public static bool isRightLim;

	void Start () {
		SetLim(false);
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player")
			SetLim(true);
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.tag == "Player")
			SetLim(false);
	}

	void SetLim (bool isLim) {
		if (gameObject.name == "LeftLim")
			isLeftLim = isLim;
		else if (gameObject.name == "RightLim")
			isRightLim = isLim;
	}
}
