/*
 * Keeps the static music volume playM in step with the slider and the PlayerPrefs key volumeMusic;
 * bm2 and UIManager read playM to set the music source's volume.
 */
using UnityEngine;

public class UIVolumeMusic : MonoBehaviour {
	
	public static float playM = 0.5f;


	 void Start () {
		
	    if (gameObject.name == "Slider") {
			
			// After the firstStart flag is written, the saved volume is loaded. On a first run the
			// default 0.5 is shown, and the flag is written only in StartMenu.
			if(PlayerPrefs.GetInt("firstStart") == 1){
				playM = PlayerPrefs.GetFloat("volumeMusic");
				gameObject.GetComponent<UISlider>().value = playM;
		    }	else {
				
				if (Application.loadedLevelName == "StartMenu"){
				gameObject.GetComponent<UISlider>().value = playM;
				PlayerPrefs.SetInt("firstStart", 1);
				}
				
		    }

		}
		
	
	 }

     void FixedUpdate() {
		 
	    // When isvolumeClick is set, playM is pushed into the slider (both branches do the same)
	    // and the flag is cleared. Otherwise every physics step reads the slider back into playM
	    // and saves it.
	    if (ButtonClickVolume.isvolumeClick) {
	    	 
	        if (gameObject.name == "Slider" && playM == 0){
				gameObject.GetComponent<UISlider>().value = playM;
			} else if (gameObject.name == "Slider" && playM > 0){
				gameObject.GetComponent<UISlider>().value = playM;
            }
	    	ButtonClickVolume.isvolumeClick = false;
	    } else {
	        playM = gameObject.GetComponent<UISlider>().value;
	    	PlayerPrefs.SetFloat("volumeMusic", playM);
	    }
	 }
	 
	 public void setValue(){
	 	 // Reads UIProgressBar.current, so it only makes sense when called from a slider's change
	 	 // callback.
	 	 playM = UIProgressBar.current.value;
	    	PlayerPrefs.SetFloat("volumeMusic", playM);
	 }
 }
