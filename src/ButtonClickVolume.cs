/*
 * Toggles music or sound between muted and a remembered level when this widget is clicked, and
 * keeps its sprite in step with that level every frame. The GameObject's name, "music" or "sound",
 * selects which shared static level it works on: UIVolumeMusic.playM or UIVolumeSound.playS.
 * Muting stores the previous level in PlayerPrefs so that the next click can restore it. Start
 * sets the static tap flag and OnClick sets isvolumeClick, and other scripts can read both.
 */
using UnityEngine;
using System.Collections.Generic;
public class ButtonClickVolume : MonoBehaviour
{
         public AudioClip myAudio;
         bool buttonBackground;
         public static bool isvolumeClick;
         public static bool tap=false; 
         static Dictionary<string,int> dm;
         void Start ()
         {
                tap=true;

         }

         /// <summary>
         /// Runs every frame, so the icon follows the level even when something other than this
         /// button changes it. Objects with any other name keep their sprite.
         /// </summary>
         void Update()
         {
                  if (gameObject.name=="music"&&UIVolumeMusic.playM==0f)
                  {
                  gameObject.GetComponent<UISprite>().spriteName="b_music-off";
                  }
                  
                  else if (gameObject.name=="music"&&UIVolumeMusic.playM>0f)
                  {
                  gameObject.GetComponent<UISprite>().spriteName="b_music";
                  }

                  if(gameObject.name=="sound"&&UIVolumeSound.playS==0f)
                  {
                  gameObject.GetComponent<UISprite>().spriteName="b_sound-off";
                  }
 
                  else if (gameObject.name=="sound"&&UIVolumeSound.playS>0f)
                  {
                  gameObject.GetComponent<UISprite>().spriteName="b_sound";
                  }
         }
         public void LoadScene ()
         {
         Application.LoadLevel("Level_One");
         }

	void OnClick()
	{
              // Plays the click at the stored volumeSound preference. That value is read before
              // the switch below changes any level.
              GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volumeSound");
              GetComponent<AudioSource>().PlayOneShot(myAudio);
              isvolumeClick=true;

           switch (gameObject.name)
           {
           case "sound": if (UIVolumeSound.playS >0f)
                               {
                               PlayerPrefs.SetFloat("saveSliderSound", UIVolumeSound.playS);
                               UIVolumeSound.playS = 0f;
                               }
                               else
                               {
                               // A saved level below 0.15 restores as 0.4, so unmuting never comes
                               // back nearly silent. For example, a saved 0.1 gives 0.4 and a
                               // saved 0.6 gives 0.6. A missing key reads as 0 and also gives 0.4.
                               if(PlayerPrefs.GetFloat("saveSliderSound")<0.15f)
                               UIVolumeSound.playS=0.4f;
                               else
                               UIVolumeSound.playS = PlayerPrefs.GetFloat("saveSliderSound");
                               }break;
            // Music uses the same mute and restore steps, stored under its own saveSlider key.
            case "music":    if (UIVolumeMusic.playM > 0f)
                              {
                              PlayerPrefs.SetFloat("saveSlider", UIVolumeMusic.playM);
                              UIVolumeMusic.playM = 0f;
                              }
                              else
                              {
                              if(PlayerPrefs.GetFloat("saveSlider")<0.15f)
                              UIVolumeMusic.playM=0.4f;
                              else
                              UIVolumeMusic.playM = PlayerPrefs.GetFloat("saveSlider");
                              } 
           break;
         }

     }

 }
