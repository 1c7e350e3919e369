/*
 * Turns each press on this widget into a change of horizontal direction for the player, and in
 * TutorialLevel uses the first presses to start the descent. dir starts at 0, the first press sets
 * it to 1, and each later press flips it between 1 and -1. Vertical velocity is kept, so only
 * horizontal motion changes.
 */
using UnityEngine;

public class FixedTouch : MonoBehaviour {

GameObject PObj;
float dir;
float speed=3.5f;


 void Start ()
 {
    dir=0;
    PObj = GameObject.FindGameObjectWithTag("Player");
 }

 void OnPress(bool isDown)
 {
    if(isDown)
    {

        // On the first tutorial press, velocity x is set to the player's local x and y to
        // -PlayerObj.speed. The pause button slides in after 0.5 s, and the tutorial window moves
        // off screen to y 5000.
        if(Application.loadedLevelName == "TutorialLevel"&&TutorialLevelManage.isFirstTap==false)
            {
                TutorialLevelManage.isFirstTap=true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().velocity = new Vector2(GameObject.FindGameObjectWithTag("Player").transform.localPosition.x,-PlayerObj.speed);
                LeanTween.moveLocalY(GameObject.Find("PauseButton"), 52.6f, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.5f);
                GameObject.Find("TutorialWin").transform.localPosition=new Vector2(GameObject.Find("TutorialWin").transform.localPosition.x,5000f);
            }

        
       // This repeats the same start actions for the second step, gated on ShowTutWin2 being
       // false. If ShowTutWin2 is already false on the first press, both blocks run during that
       // press.
       if(Application.loadedLevelName == "TutorialLevel"&&TutorialLevelManage.isSecondTap==false && TutorialLevelManage.ShowTutWin2==false)
            {
                TutorialLevelManage.isSecondTap=true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().velocity = new Vector2(GameObject.FindGameObjectWithTag("Player").transform.localPosition.x,-PlayerObj.speed);
                LeanTween.moveLocalY(GameObject.Find("PauseButton"), 52.6f, 0.4f).setEase(LeanTweenType.easeInOutExpo).setDelay(0.5f);
                GameObject.Find("TutorialWin").transform.localPosition=new Vector2(GameObject.Find("TutorialWin").transform.localPosition.x,5000f);
            }

        if(dir==0)dir=1;
        else if(dir==1)dir=-1;
        else if(dir==-1) dir=1;
        // With speed 3.5, the first press gives x velocity 3.5 and the second gives -3.5. This
        // branch is taken unless both limit flags are true, and only in that case does the
        // isLeftLim branch below set -speed.
        if(ScreenLim.isLeftLim==false || ScreenLim.isRightLim==false)
        PObj.GetComponent<Rigidbody2D>().velocity = new Vector2(speed*dir, PObj.GetComponent<Rigidbody2D>().velocity.y);
        else if(ScreenLim.isLeftLim==true)
        PObj.GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, PObj.GetComponent<Rigidbody2D>().velocity.y);
        else if(ScreenLim.isRightLim==true)
        PObj.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, PObj.GetComponent<Rigidbody2D>().velocity.y);


    }


 }
}
