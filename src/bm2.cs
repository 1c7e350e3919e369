/*
 * Plays background music from a singleton that survives scene loads; a second copy destroys itself
 * in Awake. Update switches to clips[1] when a non-menu scene is loaded after UIManager clears
 * isStartScene, and back to clips[0] in StartMenu after isGameScene is cleared. Each switch sets
 * its flag back so it happens once. Volume follows playM while timeScale is 1 and drops to 0 while
 * paused.
 */
using UnityEngine;

public class bm2 : MonoBehaviour {
    private static bm2 instance;
    public AudioClip[] clips;
    private AudioSource cachedAudio;

    public static bool isStartScene = true;
    public static bool isGameScene = true;

    public static bm2 Instance
    {
        get
        {
            return instance;
        }
    }

	void  Awake (){
		cachedAudio = GetComponent<AudioSource>();
		
		if ( instance != null && instance != this ) {
			Destroy( gameObject );
			return;
		}
		
		instance = this;
		DontDestroyOnLoad( gameObject );
	}
     void Start()
     {
         // Requires at least two clips: index 0 for the menu and index 1 for game scenes.
         cachedAudio.clip = clips[0];
         cachedAudio.Play();
         cachedAudio.loop = true;

         isStartScene = true;

         cachedAudio.Play();
     }

		
	void  Update (){
		
	 
	 if (Application.loadedLevelName != "StartMenu" && !isStartScene){
		cachedAudio.clip = clips[1];
		cachedAudio.Play();
		cachedAudio.loop = true;
	    isStartScene = true;
	 }
	 
	 if (Application.loadedLevelName == "StartMenu" && !isGameScene){
		cachedAudio.clip = clips[0];
		cachedAudio.Play();
		cachedAudio.loop = true;
	    isGameScene = true;
	 }
	 
	 
	 // Any other timeScale value leaves the volume unchanged.
	 if(Time.timeScale == 1){
	 
		 GetComponent<AudioSource>().volume = UIVolumeMusic.playM;
	 
	 } else if (Time.timeScale == 0){
	 
		 GetComponent<AudioSource>().volume = 0;
	 }
	 
		 		
	}
}
