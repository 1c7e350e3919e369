/*
 * On Start, applies the stored sound volume playS to every AudioSource on objects tagged audio,
 * and outside StartMenu also to those tagged Respawn. Mathf.Lerp(0, 1, x) clamps to 0..1, so 0.5
 * stays 0.5 and 1.3 becomes 1.
 */
using UnityEngine;

public class UIVolumeConrol : MonoBehaviour {

	UISlider volumeSlider;
	
	// Use this for initialization
	void Start () {
	
	GameObject[] audios = GameObject.FindGameObjectsWithTag("audio");
	
	foreach(GameObject audio in audios){
	
		audio.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 1, UIVolumeSound.playS); 
	
	}
	
	if(Application.loadedLevelName != "StartMenu") {
	
		GameObject[] respawns = GameObject.FindGameObjectsWithTag("Respawn");
		
		foreach(GameObject respawn in respawns){
		
			respawn.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 1, UIVolumeSound.playS); 
		
		}
	
	}
	}
	
	
}
