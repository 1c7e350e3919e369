/*
 * Outside TutorialLevel each rock starts at a random offset of up to 1 unit on each axis. A player
 * hit sets isFishingGo and switches ProgressBar into its reverse phase. While all three counters
 * are at least 0, it also removes a pearl and plays one of the first three clips, so finalpearls
 * can reach -1.
 */
using UnityEngine;

public class RockManager : MonoBehaviour {
	public AudioClip[] isRockHook;
	public static bool isFishingGo;
	private float delta = 1;

	void Start(){
		isFishingGo = false;
		if (Application.loadedLevelName != "TutorialLevel"){
			float x = Random.Range (transform.localPosition.x - delta, transform.localPosition.x + delta);
			float y = Random.Range (transform.localPosition.y - delta, transform.localPosition.y + delta);
			transform.localPosition = new Vector2(x, y);
		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player"){
			isFishingGo = true;
			Debug.Log("isFishingGo = true");
			ProgressBar.is1Kusok = true;
			if (GameCaunutManager.finalpearls >= 0 && GameCaunutManager.finalfishcnt >= 0 && GameCaunutManager.allpearls >= 0)
			{
				GameCaunutManager.finalpearls--;
				GetComponent<AudioSource>().PlayOneShot(isRockHook[Random.Range(0, 3)]); //бамс об камни хв
			}
		}
	}
}
