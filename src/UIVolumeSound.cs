/*
 * Manages the effects volume playS. On the object named Slider, Awake loads it from volumeSound
 * or, on a first run, keeps 0.5 and sets firstStartSound, then registers OnValueChange. Each
 * change saves the value and applies it to every source tagged audio, while Update writes playS
 * back into the slider every frame.
 */
using UnityEngine;

public class UIVolumeSound : MonoBehaviour {
	
	public static float  playS = 0.5f;
	
	UISlider volumeSlider;
	
	void Awake () {
		
	    if (gameObject.name == "Slider") {
			
			if(PlayerPrefs.GetInt("firstStartSound") == 1){
				playS = PlayerPrefs.GetFloat("volumeSound");
				gameObject.GetComponent<UISlider>().value = playS;
		     }	else {
				
				gameObject.GetComponent<UISlider>().value = playS;
				PlayerPrefs.SetInt("firstStartSound", 1);
				
		     }
		
		
		volumeSlider = gameObject.GetComponent<UISlider>();
		
		EventDelegate.Add(volumeSlider.onChange, OnValueChange);
	    } 
	}
	
		 void OnValueChange() {
		
		  // The tagged objects are looked up again on each change, so sources created since the
		  // last change are included.
		  GameObject[] audios = GameObject.FindGameObjectsWithTag("audio");
		
		  playS = volumeSlider.value;
		  PlayerPrefs.SetFloat("volumeSound", playS); 
		 
		  foreach(GameObject audio in audios){
		
		  audio.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 1, playS); 	
		
		 }
		
		
	        }
	 
	 void Update() {
		 
	    if (gameObject.name == "Slider" && playS == 0){
				gameObject.GetComponent<UISlider>().value = playS;
			} else if (gameObject.name == "Slider" && playS > 0){
				gameObject.GetComponent<UISlider>().value = playS;
            }
		
		}
		
		
		
	
 }
