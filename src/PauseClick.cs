/*
 * On click, pauses the game: stops time, moves the pause button up to y 1000, centres PauseWin,
 * pauses the Timer's audio and plays the button sound.
 */
using UnityEngine;

public class PauseClick : MonoBehaviour 
{

public AudioClip buttonAudio;

void OnClick()
 {
        Time.timeScale=0f;
        GameObject.Find("PauseButton").transform.localPosition=new Vector2(GameObject.Find("PauseButton").transform.localPosition.x,1000f);
        GameObject.Find("PauseWin").transform.localPosition= new Vector3(0f,0f,0f);
        GameObject.Find("Timer").GetComponent<AudioSource>().Pause();
      GetComponent<AudioSource>().PlayOneShot(buttonAudio);


  }
}
