/*
 * Pins the camera to the player's height plus offset.y, with x and z held at 0. In two named
 * levels it also fires a quest event once the camera sinks to a set depth. Start caches the player
 * object and makes offset.x non-negative, then places the camera for the first time through
 * FindPlayer.
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour
{
    public static bool faceLeft;
    public float damping = 1.5f;
    public Vector2 offset = new Vector2(2f, 1f);

    Transform player;
    GameObject playerObj;
    
    void Start ()
    {
        playerObj = GameObject.FindGameObjectWithTag("Player");
        offset = new Vector2(Mathf.Abs(offset.x),offset.y);
        FindPlayer(faceLeft);
    }

    public void FindPlayer(bool playerFaceLeft)
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        if(playerFaceLeft) transform.position = new Vector3(0, player.position.y + offset.y, 0);
        else transform.position = new Vector3(0, player.position.y + offset.y, 0);
    }

    void Update ()
    {
        // player stays null until FindPlayer runs, so the camera does not move before then.
        if(player)
        {
            Vector3 newPos;
            if(faceLeft) newPos = new Vector3(0, player.position.y + offset.y, 0);
            else newPos = new Vector3(0, player.position.y + offset.y, 0);
            transform.position = newPos;
            
            if(Application.loadedLevelName == "TutorialLevel")
            {
                // When the camera reaches y -35 while a quest event is pending, the player's
                // vertical velocity is zeroed and the player eases to local y -7.27 over one
                // second. Clearing isQuestEvent makes this fire once per event, and isEnterQuest
                // passes control on to QuestEventManager.
                if(transform.position.y <= -35f && QuestEventManager.isQuestEvent)
                {
                    playerObj.GetComponent<Rigidbody2D>().velocity  = new  Vector2(playerObj.GetComponent<Rigidbody2D>().velocity.x,0);
                    LeanTween.moveLocalY(playerObj,-7.27f,1f).setEase(LeanTweenType.easeInOutQuad);
                    QuestEventManager.isQuestEvent = false;
                    QuestEventManager.isEnterQuest = true;
                }
            }
                
            if(Application.loadedLevelName == "BaseLevel")
            {
                // BaseLevel uses the same trigger with its own depth of -221.37 and target height
                // of -36.55.
                if(transform.position.y <= -221.37f  && QuestEventManager.isQuestEvent)
                {
                    playerObj.GetComponent<Rigidbody2D>().velocity  = new  Vector2(playerObj.GetComponent<Rigidbody2D>().velocity.x,0);
                    LeanTween.moveLocalY(playerObj,-36.55f,1f).setEase(LeanTweenType.easeInOutQuad);
                    QuestEventManager.isQuestEvent = false;
                    QuestEventManager.isEnterQuest = true;
                }
            }

        }
        
    }
}
