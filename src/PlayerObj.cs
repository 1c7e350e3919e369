/*
 * Sets the player's vertical motion. It moves down at speed from Start or after
 * UIManager.isPlayRestart, and up after QuestEventManager.isOverQuestU, which also turns fishing
 * on for Fish. Each flag is cleared after use, so each acts once.
 */
using UnityEngine;

public class PlayerObj : MonoBehaviour {

public static float speed=3;
GameObject maincamera;
public static bool isPlayerRestart;

void Start () 
	{
	GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -speed);
	Fish.isFishingNow=false;
	}

void Update()
  {
    if(UIManager.isPlayRestart)
    {
    // Calling Start again reuses its setup to restart the descent.
    Start();
    UIManager.isPlayRestart=false;
    Fish.isFishingNow=false;
    }
    if(QuestEventManager.isOverQuestU)
    {
    GetComponent<Rigidbody2D>().velocity = new Vector2(0f, speed);
    QuestEventManager.isOverQuestU=false;
    Fish.isFishingNow=true;
    }
  }
  	
}
