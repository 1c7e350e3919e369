/*
 * Swims a fish back and forth between -XLim and XLim, flipping its sprite and picking a new random
 * speed at each edge. While fishing is on, touching the player reparents the fish under it,
 * freezes its body and adds one fish and one pearl in GameCaunutManager. When fishing ends, a fish
 * still parented to PlayerObj goes back under Middleground at a random depth. isFish is shared by
 * all fish, so the latest enter or exit sets it.
 */
using UnityEngine;

public class Fish : MonoBehaviour {
public float XLim=5f;
public AudioClip pFishSound;
public static bool isFish;
public static bool isFishingNow=false;
GameObject middleground;
void Start () 
{
 gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.5f,-0.2f),0);
 middleground=GameObject.Find("Middleground");
}
 

void FixedUpdate () 
 {
        // Example with XLim 5: a fish at x -5.1 turns to face right and gets a speed between 0.2
        // and 0.8.
        if(gameObject.transform.position.x<=-XLim)
         {
          gameObject.transform.localScale = new Vector3(-1,1,0);
          gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(0.2f,0.8f),0);
         }

        if(gameObject.transform.position.x>=XLim)
         {
          gameObject.transform.localScale = new Vector3(1,1,0);
          gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.7f,-0.8f),0);
         }

        // This check runs every physics step, so a caught fish is released on the first step after
        // isFishingNow turns false.
        if(!isFishingNow&&gameObject.transform.parent.name=="PlayerObj")
        {
         gameObject.transform.parent=middleground.transform;
         FreeFish();
        }
 }

 void OnTriggerEnter2D(Collider2D other)
 {
 isFish=true;

       // The parent-name check keeps a fish that is already held from being caught again.
       if (other.tag == "Player"&&isFishingNow&&gameObject.transform.parent.name!="PlayerObj")
         {
         gameObject.transform.parent=GameObject.FindGameObjectWithTag("Player").transform;
         // Once it is kinematic with zero velocity, the fish moves only with its new parent. Local
         // z -5 sets its depth relative to the player.
         gameObject.GetComponent<Rigidbody2D>().mass=0f;
         gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
         gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
         gameObject.transform.localPosition=new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,-5);
    
          // Scoring depends on the player being named PlayerObj.
          if(gameObject.transform.parent.name=="PlayerObj")
              {
              GameCaunutManager.finalfishcnt+=1;
              GameCaunutManager.finalpearls+=1;
              GetComponent<AudioSource>().PlayOneShot(pFishSound);
              }
         }
 }

 void OnTriggerExit2D(Collider2D other)
 {
 isFish=false;
 }

 void FreeFish()
 { 
        // The respawn area matches FishGenerate: x within ±4.5, y between -6 and -226.37, and
        // local z -12.2.
        float limX=4.5f;
        float limty=-6;
        float limby=-226.37f;
        float fixY=-12.2f;

        float randomPositionX = Random.Range(-limX,limX);
        float randomPositiony = Random.Range(limty,limby);

        gameObject.transform.localPosition=new Vector3(randomPositionX,randomPositiony,fixY);
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(Random.Range(-0.5f,-0.2f),0);
 }
}
